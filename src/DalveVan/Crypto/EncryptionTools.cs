/*
 * Performs AES-CBC encryption and decryption, with an optional PBKDF2-HMAC-SHA1 step that turns
 * password bytes and a salt into the cipher key. EncryptAes and DecryptAes choose the key
 * according to the PasswordDerivation value. They then run the data through a CryptoStream over a
 * MemoryStream. Pbkdf2WithHmacsha1 fills a caller-supplied array block by block. The key derived
 * by the latest call is kept in a static field shared by all callers.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace DalveVan.Crypto
{
    public class EncryptionTools
    {
        public enum PasswordDerivation
        {
            NONE,
            PBKDF1_SHA1,
            PBKDF2_HMACSHA1
        };

        /// <summary>
        /// Every EncryptAes or DecryptAes call in PBKDF2 mode overwrites this field, so it holds
        /// whichever key was derived last.
        /// </summary>
        private static byte[] _mPbeDerivedPassword;

        public static byte[] PbeDerivedPassword => _mPbeDerivedPassword;


        public static byte[] EncryptAes(byte[] plainTextBytes,
            byte[] keyBytes,
            byte[] saltValueBytes,
            string hashAlgorithm,
            int passwordIterations,
            byte[] initVectorBytes,
            int keySize,
            PasswordDerivation pdev)
        {
            // With PBKDF2, keyBytes act as a password and keySize/8 bytes are derived from them,
            // which is 32 for 256. NONE and PBKDF1_SHA1 use keyBytes as given. Any other value
            // needs exactly keySize/8 bytes, or null is returned.
            if (pdev == PasswordDerivation.PBKDF2_HMACSHA1)
            {
                _mPbeDerivedPassword = new byte[keySize / 8];
                Pbkdf2WithHmacsha1(keyBytes, keyBytes.Length, saltValueBytes, saltValueBytes.Length,
                    passwordIterations, keySize / 8, ref _mPbeDerivedPassword);
                keyBytes = new byte[keySize / 8];
                for (var i = 0; i < keySize / 8; i++)
                {
                    keyBytes[i] = _mPbeDerivedPassword[i];
                }
            }
            else if (pdev != PasswordDerivation.NONE && pdev != PasswordDerivation.PBKDF1_SHA1)
            {
                if (keyBytes.Length != keySize / 8)
                {
                    return null;
                }
            }

            // RijndaelManaged defaults to a 128-bit block, so this is AES and initVectorBytes must
            // be 16 bytes. Encryption keeps the default PKCS7 padding.
            using var symmetricKey = new RijndaelManaged {Mode = CipherMode.CBC};

            using ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
            using var memoryStream = new MemoryStream();
            using var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // Pads and writes the final block; without this the last bytes would never reach
            // memoryStream.
            cryptoStream.FlushFinalBlock();
            var cipherTextBytes = memoryStream.ToArray();
            return cipherTextBytes;
        }

        public static byte[] DecryptAes(byte[] cipherTextBytes,
            byte[] keyBytes,
            byte[] saltValueBytes,
            string hashAlgorithm,
            int passwordIterations,
            byte[] initVectorBytes,
            int keySize,
            PasswordDerivation pdev)
        {
            if (pdev == PasswordDerivation.PBKDF2_HMACSHA1)
            {
                _mPbeDerivedPassword = new byte[keySize / 8];
                Pbkdf2WithHmacsha1(keyBytes, keyBytes.Length, saltValueBytes, saltValueBytes.Length,
                    passwordIterations, keySize / 8, ref _mPbeDerivedPassword);
                keyBytes = new byte[_mPbeDerivedPassword.Length];

                for (var i = 0; i < keySize / 8; i++)
                {
                    keyBytes[i] = _mPbeDerivedPassword[i];
                }
            }
            else if (pdev != PasswordDerivation.PBKDF1_SHA1)
            {
                if (keyBytes.Length != keySize / 8)
                {
                    return null;
                }
            }

            // Zeros padding strips nothing on decryption, so trailing padding bytes stay in the
            // result. EncryptionHelper's length prefix is what trims them.
            using var symmetricKey = new RijndaelManaged {Mode = CipherMode.CBC, Padding = PaddingMode.Zeros};

            using ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            using var memoryStream = new MemoryStream(cipherTextBytes);

            using var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Plaintext is never longer than its ciphertext, so this buffer is large enough. Only
            // the byte count actually read is copied out.
            var plainTextBytes = new byte[cipherTextBytes.Length];

            var decryptedByteCount = 0;
            int read;
            while ((read = cryptoStream.Read(plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
            {
                decryptedByteCount += read;
            }

            var plainTextBytesRet = new byte[decryptedByteCount];
            Array.Copy(plainTextBytes, plainTextBytesRet, decryptedByteCount);

            return plainTextBytesRet;
        }

        // https://tools.ietf.org/html/rfc2898
        public static int Pbkdf2WithHmacsha1(byte[] pass, int passlen, byte[] salt, int saltlen, int iter, int keylen,
            ref byte[] output)
        {
            int done;
            var m_mac = new byte[20]; //sha1 lenth
            var k1 = new byte[4];
            var data = new byte[saltlen + 4];

            uint blocks = 1;
            var mac = new HMACSHA1(pass);
            if (pass == null)
            {
                passlen = 0;
            }
            else if (passlen == -1)
            {
                passlen = pass.Length;
            }

            // For keylen 32, block 1 fills output[0..19] and block 2 puts its first 12 bytes in
            // output[20..31].
            for (done = keylen; done > 0; blocks++)
            {
                var clen = (m_mac.Length < done) ? m_mac.Length : done;

                // The block number, starting at 1, is appended to the salt as a four-byte
                // big-endian integer.
                k1[0] = (byte) ((blocks >> 24) & 0xff);
                k1[1] = (byte) ((blocks >> 16) & 0xff);
                k1[2] = (byte) ((blocks >> 8) & 0xff);
                k1[3] = (byte) ((blocks) & 0xff);

                salt.CopyTo(data, 0);
                k1.CopyTo(data, saltlen);

                var u1 = mac.ComputeHash(data);

                for (var j = 0; j < clen; j++)
                {
                    m_mac[j] = u1[j];
                }

                // Each further iteration hashes the previous result and XORs it into m_mac, so an
                // iter of 95 means 95 HMAC computations per block.
                for (var i = 1; i < iter; i++)
                {
                    u1 = mac.ComputeHash(u1);
                    for (var j = 0; j < clen; j++)
                    {
                        m_mac[j] ^= u1[j];
                    }
                }

                done -= clen;
                for (var j = 0; j < clen; j++)
                {
                    output[j + (blocks - 1) * 20] = m_mac[j];
                }
            }

            mac.Dispose();
            return 1;
        }
    }
}
