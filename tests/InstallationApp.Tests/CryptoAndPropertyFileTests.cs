/*
 * Tests three things: EncryptionHelper round trips with FrmMain's IV and salt, the PBKDF2 helper
 * against the framework's Rfc2898DeriveBytes, and how PropertyFile parses and saves a file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using DalveVan.Crypto;
using Xunit;

namespace InstallationApp.Tests
{
    public class CryptoAndPropertyFileTests
    {
        [Fact]
        public void EncryptionHelper_WithFrmMainsIvAndSalt_DecryptsWhatItEncrypted()
        {
            // The second string adds characters beyond ASCII, so the round trip also covers text
            // that is not plain ASCII.
            foreach (var text in new[] { "8642", "Zürich 8642 €" })
            {
                // A fresh helper does the decrypting. This shows that the same IV, passcode and
                // salt rebuild the key, with no state carried over inside one instance.
                var encrypted = new EncryptionHelper(FrmMain.Iv, "file passcode", FrmMain.Salt).LocalEncVariableStringDataToBase64(text);
                Assert.Equal(text, new EncryptionHelper(FrmMain.Iv, "file passcode", FrmMain.Salt).LocalDecVariableStringFromBase64(encrypted));
            }
        }

        [Fact]
        public void Pbkdf2WithHmacsha1_DerivesTheSameKeyAsRfc2898DeriveBytes()
        {
            var password = Encoding.ASCII.GetBytes("file passcode");
            var salt = Util.HexToByte(FrmMain.Salt);
            var derived = new byte[32];
            // Both derivations use 95 iterations and a 32-byte output. Rfc2898DeriveBytes uses
            // HMAC-SHA1 by default, so equal bytes show that the helper computes the same PBKDF2.
            EncryptionTools.Pbkdf2WithHmacsha1(password, password.Length, salt, salt.Length, 95, 32, ref derived);
            Assert.Equal(new Rfc2898DeriveBytes(password, salt, 95).GetBytes(32), derived);
        }

        [Fact]
        public void PropertyFile_SkipsCommentsAndLinesWithoutEquals_UnquotesValues_KeepsTheFirstKey_AndSaveLeavesOutBlanks()
        {
            var path = Path.GetTempFileName();
            try
            {
                // Lines starting with ;, # or ' are comments even when they hold an equals sign.
                // Of the two Key lines the first wins. The Url value keeps its own '=' because the
                // line is split only at the first one. Blank= gives an empty value.
                File.WriteAllLines(path, new[]
                {
                    "; comment=1", "# comment=2", "' comment=3", "no equals sign", "Quoted = \"a b\"",
                    "Single='c d'", "Key=first", "Key=second", "Url=https://host/?a=b", "Blank="
                });
                var properties = new PropertyFile(path);
                Assert.Null(properties.Get("; comment"));
                Assert.Null(properties.Get("# comment"));
                Assert.Null(properties.Get("' comment"));
                Assert.Equal("a b", properties.Get("Quoted"));
                Assert.Equal("c d", properties.Get("Single"));
                Assert.Equal("first", properties.Get("Key"));
                Assert.Equal("https://host/?a=b", properties.Get("Url"));
                Assert.Equal("fallback", properties.Get("Missing", "fallback"));

                properties.Set("Key", "third");
                properties.Save();
                // After Save the comment lines, the line without '=' and the empty Blank are gone.
                // Quotes are stripped, and the new value replaces Key.
                Assert.Equal(new[] { "Quoted=a b", "Single=c d", "Key=third", "Url=https://host/?a=b" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
