/*
 * Static helpers for a Windows Forms UI: coloring a status control, hex and byte conversions,
 * SHA-256 hashing with optional salt, build info from the assembly version, and endpoint alias
 * checks. The password path has two steps. GetStoredPasswordType reads a stored string's brace
 * prefix and strips it, and for salted formats it calls GetSshaFields to split the Base64 payload
 * into a hash and a trailing 8-byte salt. HashLoginPasswordB64 then hashes a typed password with
 * that format and salt and returns Base64 text to compare with the stored text. Of the hashed
 * formats, only Sha256 and Ssha256 are computed; the others yield null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using System.Drawing;

namespace InstallationApp
{
    public class Util
    {
        /// <summary>
        /// The three wrappers differ only in colors: success is white on green, error is white on
        /// red, and info is black on white.
        /// </summary>
        public static void SetMessageBoxSuccess(Control control, string message)
        {
            Util.SetMessageBox(control, message, Color.White, Color.Green);
        }
        public static void SetMessageBoxError(Control control, string message)
        {
            Util.SetMessageBox(control, message, Color.White, Color.Red);
        }
        public static void SetMessageBoxInfo(Control control, string message)
        {
            Util.SetMessageBox(control, message, Color.Black, Color.White);
        }
        /// <summary>
        /// Writes straight to the control's properties, so like any Windows Forms control access it
        /// must run on the thread that owns the control.
        /// </summary>
        public static void SetMessageBox(Control control, string message, Color foreColor, Color backColor)
        {
            control.ForeColor = foreColor;
            control.BackColor = backColor;
            control.Text = message;
        }

        /// <summary>
        /// Reads two hex digits per byte, so "0aff" gives {0x0A, 0xFF}; an odd trailing digit is
        /// dropped by the integer division, a non-hex pair makes Convert.ToByte throw
        /// FormatException, and null gives null.
        /// </summary>
        public static byte[] HexToByte(string data)
        {
            if (data == null)
                return null;
            byte[] ba = new byte[data.Length / 2];
            for (int i = 0; i < data.Length / 2; i++)
            {
                ba[i] = Convert.ToByte(data.Substring(2 * i, 2), 16);
            }
            return ba;
        }

        /// <summary>
        /// Emits two lowercase digits per byte, padding values below 16, so {0x0A, 0xFF} gives
        /// "0aff"; an empty array gives an empty string.
        /// </summary>
        public static string ByteToHex(byte[] data)
        {
            string result = string.Empty;
            if (data.Length == 0)
                return result;
            foreach (byte b in data)
            {
                result = result + Convert.ToString(b, 16).PadLeft(2, '0');
            }
            return result;
        }

        /// <summary>
        /// Maps each byte to the char with the same code, 0 to 255, without any text encoding, so
        /// the result has exactly one char per byte.
        /// </summary>
        public static string ByteToChar(byte[] data)
        {
            char[] ba = new char[data.Length];
            if (data.Length > 0)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    ba[i] = Convert.ToChar(data[i]);
                }
            }
            return new string(ba);
        }

     
        /// <summary>
        /// Hashes the ASCII bytes of text followed by the salt bytes, so the same text and salt
        /// always give the same 32-byte digest; characters outside ASCII become '?' before hashing.
        /// </summary>
        public static byte[] CreateSaltSha256Hash(string text, byte[] hashSalt)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] cleartextBytes = encoding.GetBytes(text);
            byte[] cleartextBytesPlusSalt = new byte[cleartextBytes.Length + hashSalt.Length];
            System.Buffer.BlockCopy(cleartextBytes, 0, cleartextBytesPlusSalt, 0, cleartextBytes.Length);
            System.Buffer.BlockCopy(hashSalt, 0, cleartextBytesPlusSalt, cleartextBytes.Length, hashSalt.Length);
            SHA256 sha256 = SHA256Managed.Create();
            return sha256.ComputeHash(cleartextBytesPlusSalt);
        }

        /// <summary>
        /// Same text-then-salt concatenation as CreateSaltSha256Hash, but returns the 32-byte
        /// digest as 44 Base64 characters.
        /// </summary>
        public static string CreateSaltSha256HashB64(string text, byte[] hashSalt)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] cleartextBytes = encoding.GetBytes(text);
            byte[] cleartextBytesPlusSalt = new byte[cleartextBytes.Length + hashSalt.Length];
            System.Buffer.BlockCopy(cleartextBytes, 0, cleartextBytesPlusSalt, 0, cleartextBytes.Length);
            System.Buffer.BlockCopy(hashSalt, 0, cleartextBytesPlusSalt, cleartextBytes.Length, hashSalt.Length);
            return Util.CreateSha256HashB64(cleartextBytesPlusSalt);
        }


        /// <summary>
        /// The text overloads encode with ASCII and delegate to the byte overloads, so both forms
        /// give the same digest for ASCII input.
        /// </summary>
        public static byte[] CreateSha256Hash(string text)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return Util.CreateSha256Hash(encoding.GetBytes(text));
        }

        public static byte[] CreateSha256Hash(byte[] ba)
        {
            SHA256 sha256 = SHA256Managed.Create();
            return sha256.ComputeHash(ba);
        }

        public static string CreateSha256HashB64(byte[] ba)
        {
            SHA256 sha256 = SHA256Managed.Create();
            return Convert.ToBase64String(sha256.ComputeHash(ba));
        }

        public static string CreateSha256HashB64(string text)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return Util.CreateSha256HashB64(encoding.GetBytes(text));
        }

        /// <summary>
        /// After trimming, each prefix is tested at position zero ignoring case, and the first
        /// match wins; input with no known prefix, or any exception while parsing, falls through to
        /// a PlainText result.
        /// </summary>
        public static PartnerUserPassword GetStoredPasswordType(string pw)
        {
            // Trim runs before the try, so a null pw throws to the caller instead of falling back
            // to PlainText.
            pw = pw.Trim();
            try
            {
                //Plain text
                if (pw.IndexOf(PartnerUserPassword.Pt, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Pt.Length);
                    return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.PlainText);
                }
                //NoPasscode
                if (pw.IndexOf(PartnerUserPassword.NoPasscode, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    // Unlike every other branch, NoPasscode keeps its prefix in the stored text.
                    return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.NoPasscode);
                }
                //Ssha256
                if (pw.IndexOf(PartnerUserPassword.Ssha256, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Ssha256.Length);
                    // GetSshaFields throws on malformed Base64; the catch below then returns
                    // PlainText holding the already stripped payload, because pw was reassigned
                    // above.
                    return Util.GetSshaFields(pw, PartnerUserPassword.PartnerUserPasswordFormat.Ssha256);
                }
                //Ssha384
                if (pw.IndexOf(PartnerUserPassword.Ssha384, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Ssha384.Length);
                    return Util.GetSshaFields(pw, PartnerUserPassword.PartnerUserPasswordFormat.Ssha384);
                }
                //Ssha512
                if (pw.IndexOf(PartnerUserPassword.Ssha512, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Ssha512.Length);
                    return Util.GetSshaFields(pw, PartnerUserPassword.PartnerUserPasswordFormat.Ssha512);
                }
                //Sha256
                if (pw.IndexOf(PartnerUserPassword.Sha256, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Sha256.Length);
                    return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.Sha256);
                }
                //Sha384
                if (pw.IndexOf(PartnerUserPassword.Sha384, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Sha384.Length);
                    return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.Sha384);
                }
                //Sha512
                if (pw.IndexOf(PartnerUserPassword.Sha512, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Sha512.Length);
                    return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.Sha512);
                }
                //Md5
                if (pw.IndexOf(PartnerUserPassword.Md5, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    pw = pw.Remove(0, PartnerUserPassword.Md5.Length);
                    return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.Md5);
                }

            }
            catch (Exception)
            {
            }
            return new PartnerUserPassword(pw, PartnerUserPassword.PartnerUserPasswordFormat.PlainText);
        }


        public static string GetBuildDateDisplay()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            return "Build: " + ver.ToString() + " [" + GetBuildDate(ver.ToString()) + "]";
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Prod" is not an alias, and a null argument
        /// throws NullReferenceException.
        /// </summary>
        public static bool IsEndpointProductionMfaAlias(string mfaEndPoint)
        {
            return (mfaEndPoint.Equals("production") ||
                mfaEndPoint.Equals("prod") ||
                mfaEndPoint.Equals("mfa") ||
                mfaEndPoint.Equals("cloud") ||
                mfaEndPoint.Equals("cloud2") ||
                mfaEndPoint.Equals("legacy"));

        }

        public static bool IsEndpointSandboxMfaAlias(string mfaEndPoint)
        {
            return mfaEndPoint.Equals("sandbox");
        }
        /*
            * Converting the third number of the build version to a date
            * Assuming that the start date is 1/1/2000 and incrementing it by days
            */
        public static string GetBuildDate(string build)
        {
            string buildDate = string.Empty;
            try
            {
                string[] asArray = build.Split('.');
                if (asArray.Length == 4)
                {
                    DateTime d = new DateTime(2000, 1, 1, 0, 0, 0);
                    // A non-numeric or out-of-range third part throws inside the try, and the
                    // method returns an empty string.
                    d = d.AddDays(Convert.ToDouble(asArray[2]));
                    buildDate = d.ToString("MM-dd-yy");
                }
            }
            catch (Exception)
            {
            }
            return buildDate;
        }

        /// <summary>
        /// Decodes the Base64 payload and treats its last 8 bytes as salt and everything before
        /// them as hash; for example, 40 decoded bytes give a 32-byte hash and an 8-byte salt. The
        /// hash is re-encoded as Base64 so it matches the form returned by HashLoginPasswordB64.
        /// </summary>
        public static PartnerUserPassword GetSshaFields(string pw, PartnerUserPassword.PartnerUserPasswordFormat format)
        {

            //Ssha password
            byte[] salt = new byte[8];

            byte[] passwordWithSaltBytes = Convert.FromBase64String(pw);
            // A payload of 8 bytes or fewer leaves no hash, so the original text is returned
            // marked Invalid, together with the salt array that was never filled.
            if (passwordWithSaltBytes.Length <= salt.Length)
            {
                return new PartnerUserPassword(pw, salt, PartnerUserPassword.PartnerUserPasswordFormat.Invalid);
            }
            byte[] hashBytes = new byte[passwordWithSaltBytes.Length - salt.Length];
            Array.Copy(passwordWithSaltBytes, 0, hashBytes, 0, passwordWithSaltBytes.Length - salt.Length);
            // The salt starts at offset hashBytes.Length, that is, at the first byte after the
            // hash.
            Array.Copy(passwordWithSaltBytes, hashBytes.Length, salt, 0, salt.Length);
            pw = Convert.ToBase64String(hashBytes);
            return new PartnerUserPassword(pw, salt, format);

        }
        /// <summary>
        /// Hashes a typed password the way pu's format describes and returns Base64, except for
        /// PlainText, which returns pw unchanged. Null means the format is not computed here:
        /// NoPasscode, Invalid, and every format other than Sha256 and Ssha256.
        /// </summary>
        public string HashLoginPasswordB64(PartnerUserPassword pu, string pw)
        {
            string pwB64 = string.Empty;

            try
            {
                byte[] hashBytes;
                switch (pu.PasswordFormat)
                {
                    case PartnerUserPassword.PartnerUserPasswordFormat.PlainText:
                        return pw;

                    case PartnerUserPassword.PartnerUserPasswordFormat.NoPasscode:
                        return null;

                    case PartnerUserPassword.PartnerUserPasswordFormat.Sha256:
                        hashBytes = Util.CreateSha256Hash(pw);
                        break;

                    case PartnerUserPassword.PartnerUserPasswordFormat.Ssha256:
                        // Uses the salt split off by GetSshaFields; a null salt throws on its
                        // Length, and the catch below turns that into an empty string.
                        hashBytes = Util.CreateSaltSha256Hash(pw, pu.PasswordHashSalt);
                        break;

                    case PartnerUserPassword.PartnerUserPasswordFormat.Invalid:
                        return null;
                    case PartnerUserPassword.PartnerUserPasswordFormat.Sha384:
                        //not supported
                        return null;
                    case PartnerUserPassword.PartnerUserPasswordFormat.Sha512:
                        //not supported
                        return null;
                    case PartnerUserPassword.PartnerUserPasswordFormat.Ssha384:
                        //not supported
                        return null;
                    case PartnerUserPassword.PartnerUserPasswordFormat.Ssha512:
                        //not supported
                        return null;
                    case PartnerUserPassword.PartnerUserPasswordFormat.Md5:
                        //not supported
                        return null;
                    default:
                        return null;
                }

                pwB64 = Convert.ToBase64String(hashBytes);
                return pwB64;

            }
            catch (Exception)
            {

            }

            // Reached only after an exception, since every path in the try returns, so callers see
            // three outcomes: hashed or plain text, null, or an empty string.
            return pwB64;
        }
    }
}
