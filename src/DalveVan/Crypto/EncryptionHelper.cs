/*
 * Encrypts and decrypts byte arrays and strings with AES under a key derived from a password, and
 * puts the plaintext's length in front of it. The constructor stores the IV, the key and the salt
 * as strings. Each call turns them into bytes and passes them to EncryptionTools with
 * PBKDF2-HMAC-SHA1, 95 iterations and a 256-bit key. The string and Base64 methods only convert
 * between UTF-8 text and bytes around LocalEncVariableData and LocalDecVariableData. Data
 * therefore decrypts only with the same constructor arguments it was encrypted with.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using InstallationApp;

namespace DalveVan.Crypto
{
    public class EncryptionHelper
    {
        private const int MKeySize = 256;
        private readonly EncryptionTools.PasswordDerivation _pdev = EncryptionTools.PasswordDerivation.PBKDF2_HMACSHA1;
        /// <summary>
        /// The PBKDF2 iteration count is part of the key derivation, so changing it makes data
        /// encrypted earlier undecryptable.
        /// </summary>
        private readonly int _passwordIterations = 95;
        private string _mErrorMsg = string.Empty;
        private readonly string _mIv = string.Empty;
        private string _mLocalKey = string.Empty;
        private readonly string _mSaltValue = string.Empty;

        public EncryptionHelper()
        {
        }

        /// <summary>
        /// ih and sh are kept as given and are read later with Util.HexToByte. k is taken as ASCII
        /// bytes and stored in the form Util.ByteToHex produces. Any exception is swallowed, and
        /// fields not yet assigned keep their empty values.
        /// </summary>
        public EncryptionHelper(string ih, string k, string sh)
        {
            try
            {
                var ascii = new ASCIIEncoding();
                byte[] buf2 = ascii.GetBytes(k);
                _mIv = ih;
                _mLocalKey = Util.ByteToHex(buf2);
                _mSaltValue = sh;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The value goes through Util.HexToByte on each call, so it is expected in that encoded
        /// form and not as the raw password text.
        /// </summary>
        public string LocalKey
        {
            set { _mLocalKey = value; }
        }

        public string ErrorMsg
        {
            get => _mErrorMsg;
            set => _mErrorMsg = value;
        }

        public string LocalDecVariableStringData(byte[] data)
        {
            var bresult = LocalDecVariableData(data);
            var u8 = new UTF8Encoding();
            return u8.GetString(bresult);
        }

        public string LocalDecVariableStringFromBase64(string base64Data)
        {
            var bdata = Convert.FromBase64String(base64Data);
            var bresult = LocalDecVariableData(bdata);
            var u8 = new UTF8Encoding();
            return u8.GetString(bresult);
        }

        public byte[] LocalEncVariableStringData(string data)
        {
            var utf8 = new UTF8Encoding();
            var buf = utf8.GetBytes(data);
            return LocalEncVariableData(buf);
        }

        public string LocalEncVariableStringDataToBase64(string data)
        {
            var utf8 = new UTF8Encoding();
            var buf = utf8.GetBytes(data);
            return Convert.ToBase64String(LocalEncVariableData(buf));
        }

        public byte[] LocalEncVariableData(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            // The length is stored as exactly five decimal digits, so 99999 bytes is the largest
            // plaintext that can be framed.
            if (data.Length > 99999)
            {
                return null;
            }

            // For example, 12 bytes of data get the prefix "00012", and the 17-byte buffer of
            // prefix then data is what gets encrypted.
            var strlength = $"{data.Length:D5}";
            var ascii = new ASCIIEncoding();
            var buflen = ascii.GetBytes(strlength);
            var buf = new byte[data.Length + 5];

            Array.Copy(buflen, 0, buf, 0, buflen.Length);
            Array.Copy(data, 0, buf, buflen.Length, data.Length);

            var initVector = Util.HexToByte(_mIv);
            var saltValue = Util.HexToByte(_mSaltValue);
            var buf1 = Util.HexToByte(_mLocalKey);
            return EncryptionTools.EncryptAes(
                buf,
                buf1,
                saltValue,
                "SHA1",
                _passwordIterations,
                initVector,
                MKeySize,
                _pdev);
        }

        public byte[] LocalDecVariableData(byte[] data)
        {
            var initVector = Util.HexToByte(_mIv);
            var saltValue = Util.HexToByte(_mSaltValue);
            var buf1 = Util.HexToByte(_mLocalKey);
            var decbuf1 = EncryptionTools.DecryptAes(data,
                buf1,
                saltValue,
                "SHA1",
                _passwordIterations,
                initVector,
                MKeySize,
                _pdev);
            if (decbuf1.Length < 5)
            {
                return null;
            }

            var buflen = new byte[5];

            Array.Copy(decbuf1, 0, buflen, 0, buflen.Length);
            // The prefix is parsed as a decimal count. Non-digit bytes make Convert.ToInt32 throw,
            // and a count larger than the bytes after the prefix makes the copy throw. Bytes past
            // the count, such as padding kept by decryption, are dropped.
            var bufreal = new byte[Convert.ToInt32(new UTF8Encoding().GetString(buflen))];

            Array.Copy(decbuf1, 5, bufreal, 0, bufreal.Length);
            return bufreal;
        }
    }
}
