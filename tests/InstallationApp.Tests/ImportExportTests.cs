/*
 * UI tests of settings export and import through FrmMain. Export writes the CredProvKey values to
 * a text file and import reads them back into the form. An encrypted file goes through the
 * passcode dialog, and an unreadable file is reported. Each test uses its own temporary file,
 * deleted in Dispose, and answers the file dialog, passcode dialog and message boxes with Ui step
 * functions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalveVan.SyleLio;
using Xunit;

namespace InstallationApp.Tests
{
    public class ImportExportTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps repeated or parallel runs from sharing one file.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid() + ".txt");

        public void Dispose()
        {
            File.Delete(_file);
        }

        private List<string> Import(FrmMain form, params Func<Form, bool>[] steps)
        {
            var texts = new List<string>();
            Ui.AnswerFileDialog(_file);
            // A message-box step is added after the caller's steps so that the final import
            // message is captured in texts.
            Ui.Answering(() => Ui.Click(form, "buttonImport"), steps.Concat(new[] { Ui.MessageBox(texts) }).ToArray());
            return texts;
        }

        private static Func<Form, bool> Passcode(string passcode)
        {
            return dialog =>
            {
                // The step returns false for any other form, so it fills in and confirms only the
                // import passcode dialog.
                if (!(dialog is FrmGetEncryptionPasscode)) return false;
                Ui.Get<TextBox>(dialog, "textBoxPasscode").Text = passcode;
                Ui.ClickLater(dialog, "btnOK");
                return true;
            };
        }

        [Fact]
        public void Export_SavesThenWritesTheSettingsFile_AndImportReadsItBack()
        {
            using (new CredProvKey("AuthServerURL", "auth.example.org", "AuthServerToken", "key-id",
                       "AuthServerKey", "secret", "DefaultDomain", "CORP", "AutoAuthMethod", "pushsms",
                       "AllowOtp", "1", "AllowCall", "1", "BypassCode", "{sha256}c3RvcmVk"))
            {
                using (var form = Ui.OpenMain())
                {
                    Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text = "7";
                    Ui.AnswerFileDialog(_file);
                    // Export saves the form first. That is why the edited timeout 7 shows up in
                    // ConnectionTimeoutSeconds once the form is closed.
                    Ui.Answering(() => Ui.Click(form, "buttonExport"));
                }
                Assert.Equal("7", CredProvKey.Get("ConnectionTimeoutSeconds"));

                var lines = File.ReadAllLines(_file);
                foreach (var line in new[]
                {
                    "AuthServerURL=auth.example.org", "ConnectionTimeoutSeconds=7", "AuthServerToken=key-id",
                    "AuthServerKey=secret", "BypassCode={sha256}c3RvcmVk", "DefaultDomain=CORP", "AllowOtp=1",
                    "AllowCall=1", "AllowSMS=0", "AutoAuthMethod=pushsms", "AllowOffLineAuth=0",
                    "SFAFallbackOption=1", "OnlySecureWindowsLogin=1", "LogLevel=None", "SessionSeconds=0"
                })
                {
                    // Values the key did not set come out as defaults, such as AllowSMS=0 and
                    // LogLevel=None. The stored BypassCode hash is written unchanged, and no
                    // EncryptionSignature line is written.
                    Assert.Contains(line, lines);
                }
                Assert.DoesNotContain(lines, line => line.StartsWith("EncryptionSignature"));
            }

            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                // The form opens over an empty key, so each asserted value comes from the file.
                // The unencrypted file needs no passcode, and the success text is the only
                // message.
                var texts = Import(form);
                Assert.Equal(new[] { "Settings imported from file " + _file + "." }, texts);
                Assert.Equal("auth.example.org", Ui.Get<ComboBox>(form, "combBoxServerEndpoint").Text);
                Assert.Equal("7", Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text);
                Assert.Equal("secret", Ui.Get<TextBox>(form, "textBoxServerLoginPassword").Text);
                Assert.Equal("CORP", Ui.Get<TextBox>(form, "textBoxDefaultDomain").Text);
                Assert.Equal(FrmMain.ListBoxPushSms, Ui.Get<ComboBox>(form, "comboBoxInitialAuthMethod").Text);
                Assert.True(Ui.Get<CheckBox>(form, "checkBoxCall").Checked);
                Assert.Equal("{sha256}c3RvcmVk", Ui.Field(form, "_hashPassCode"));
            }
        }

        [Fact]
        public void ImportOfAnEncryptedFile_AsksForThePasscode_RefusesAWrongOne_AndDecryptsTheBypassCode()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                // The signature and the BypassCode are encrypted with FrmMain's own EncryptField
                // under one passcode, so import can test a typed passcode against the signature
                // line.
                File.WriteAllLines(_file, new[]
                {
                    "AuthServerURL=auth.example.org",
                    "EncryptionSignature=" + Ui.Call(form, "EncryptField", "file passcode", FrmMain.SyleLioEncryptionSignature),
                    "BypassCode=" + Ui.Call(form, "EncryptField", "file passcode", "8642")
                });
                var server = Ui.Get<ComboBox>(form, "combBoxServerEndpoint");

                Ui.AnswerFileDialog(_file);
                Ui.Answering(() => Ui.Click(form, "buttonImport"), dialog =>
                {
                    if (!(dialog is FrmGetEncryptionPasscode)) return false;
                    Ui.ClickLater(dialog, "btnCancel");
                    return true;
                });
                // Cancelling the passcode dialog aborts the import, and the server combo keeps its
                // earlier value, mfa.
                Assert.Equal("mfa", server.Text);

                // The empty and the wrong passcode each bring an error box, answered into
                // throwaway lists, while the dialog stays for another try. The third try succeeds,
                // so texts gets only the final import message.
                var texts = Import(form, Passcode(""), Ui.MessageBox(new List<string>()), Passcode("wrong"),
                    Ui.MessageBox(new List<string>()), Passcode("file passcode"));
                Assert.Equal("auth.example.org", server.Text);
                // The decrypted code 8642 is kept as the Sha256 prefix plus its hash, not as plain
                // text.
                Assert.Equal(PartnerUserPassword.Sha256 + Util.CreateSha256HashB64("8642"), Ui.Field(form, "_hashPassCode"));
                Assert.Single(texts);
            }
        }

        [Fact]
        public void ImportOfAFileThatCannotBeRead_LogsImportAborted()
        {
            // An empty file counts as unreadable. The user is pointed to the log, and the log
            // holds the abort line with the error.
            File.WriteAllText(_file, "");
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var texts = Import(form);
                Assert.Equal(new[] { "See the log for the exact error." }, texts);
                Assert.Contains(Ui.Get<ListBox>(form, "listBoxLog").Items.Cast<string>(),
                    line => line.StartsWith("Error. Import aborted. Could not read file. Error="));
            }
        }
    }
}
