/*
 * Holds a stored password as its text, an optional hash salt and a format, together with the
 * brace-enclosed prefixes that mark each format at the start of a stored string.
 * Util.GetStoredPasswordType matches these prefixes to build instances, and
 * Util.HashLoginPasswordB64 reads the format and salt back to hash a typed password the same way.
 */
namespace InstallationApp
{
    public class PartnerUserPassword
    {
        /// <summary>
        /// Prefixes are matched ignoring case and only at position zero; every one except
        /// NoPasscode is stripped before the remainder is stored as PasswordText.
        /// </summary>
        public static readonly string Pt = "{pt}";
        public static readonly string Sha256 = "{sha256}";
        public static readonly string Sha384 = "{sha384}";
        public static readonly string Sha512 = "{sha512}";
        public static readonly string Ssha256 = "{ssha256}";
        public static readonly string Ssha384 = "{ssha384}";
        public static readonly string Ssha512 = "{ssha512}";
        public static readonly string Md5 = "{md5}";
        public static readonly string NoPasscode = "{notallowed}";
        
        public enum PartnerUserPasswordFormat
        {
            PlainText = 1,
            Sha256 = 2,
            Sha384 = 3,
            Sha512 = 4,
            Ssha256 = 5,
            Ssha384 = 6,
            Ssha512 = 7,
            Md5 = 8,
            NoPasscode = 9,
            /// <summary>
            /// Invalid is set by the parameterless constructor and by Util.GetSshaFields when a
            /// salted payload is too short; HashLoginPasswordB64 returns null for it.
            /// </summary>
            Invalid = 99
        };

        public PartnerUserPassword(string passwordText, PartnerUserPassword.PartnerUserPasswordFormat passwordFormat)
        {
            PasswordText = passwordText;
            PasswordFormat = passwordFormat;
            PasswordHashSalt = null;
        }

        public PartnerUserPassword(string passwordText, byte[] passwordHashSalt, PartnerUserPassword.PartnerUserPasswordFormat passwordFormat)
        {
            PasswordText = passwordText;
            PasswordFormat = passwordFormat;
            PasswordHashSalt = passwordHashSalt;
        }

        public PartnerUserPassword()
        {
            PasswordText = string.Empty;
            PasswordFormat = PartnerUserPassword.PartnerUserPasswordFormat.Invalid;
            PasswordHashSalt = null;
        }
        public string PasswordText { get; set; }

        public byte[] PasswordHashSalt { get; set; }

        public PartnerUserPassword.PartnerUserPasswordFormat PasswordFormat  { get; set; }
    }
}
