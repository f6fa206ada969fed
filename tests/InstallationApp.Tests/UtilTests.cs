/*
 * Checks the static helpers in Util. These split a stored passcode string into format, text and
 * salt, hash an entered passcode for comparison with the stored text, derive a build-label string
 * from a version, and match endpoint aliases. The salted cases build their stored string from a
 * known hash plus the fixed Salt, so the split can be checked byte for byte. The hashing test
 * feeds each parsed result straight into HashLoginPasswordB64, so parse and hash must agree on
 * what PasswordText holds.
 */
using System;
using System.Linq;
using Xunit;
using Format = InstallationApp.PartnerUserPassword.PartnerUserPasswordFormat;

namespace InstallationApp.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// The eight bytes match the salt length that the salted formats cut off the end of the
        /// decoded value.
        /// </summary>
        private static readonly byte[] Salt = { 1, 2, 3, 4, 5, 6, 7, 8 };

        /// <summary>
        /// Prefixes match in any case and the whole string is trimmed first. An SSHA prefix whose
        /// body is not base64 falls back to plain text, keeping the text after the prefix, while
        /// {NotAllowed} keeps its braces.
        /// </summary>
        [Theory]
        [InlineData("{PT}abc", Format.PlainText, "abc")]
        [InlineData(" {NotAllowed} ", Format.NoPasscode, "{NotAllowed}")]
        [InlineData("{SHA256}aGFzaA==", Format.Sha256, "aGFzaA==")]
        [InlineData("{sha384}aGFzaA==", Format.Sha384, "aGFzaA==")]
        [InlineData("{sha512}aGFzaA==", Format.Sha512, "aGFzaA==")]
        [InlineData("{md5}aGFzaA==", Format.Md5, "aGFzaA==")]
        [InlineData("{ssha256}not base64!", Format.PlainText, "not base64!")]
        [InlineData("  plain  ", Format.PlainText, "plain")]
        public void GetStoredPasswordType_ReadsEveryPrefixIgnoringCase(string stored, Format format, string text)
        {
            var parsed = Util.GetStoredPasswordType(stored);
            Assert.Equal(format, parsed.PasswordFormat);
            Assert.Equal(text, parsed.PasswordText);
        }

        [Theory]
        [InlineData("{SSHA256}", Format.Ssha256)]
        [InlineData("{ssha384}", Format.Ssha384)]
        [InlineData("{ssha512}", Format.Ssha512)]
        public void GetStoredPasswordType_SplitsSaltedHashesIntoHashAndEightByteSalt(string prefix, Format format)
        {
            // The 32 hash bytes plus 8 salt bytes make 40 bytes. The first 32 come back re-encoded
            // as the text and the last 8 as the salt, even under the 384 and 512 prefixes.
            var hash = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            var parsed = Util.GetStoredPasswordType(prefix + Convert.ToBase64String(hash.Concat(Salt).ToArray()));
            Assert.Equal(format, parsed.PasswordFormat);
            Assert.Equal(Convert.ToBase64String(hash), parsed.PasswordText);
            Assert.Equal(Salt, parsed.PasswordHashSalt);
        }

        [Fact]
        public void GetSshaFields_WithNoRoomForAHash_IsInvalid()
        {
            // The 8 bytes decode with nothing left over for a hash, so the result is Invalid, the
            // text is unchanged and the salt is 8 zero bytes.
            var text = Convert.ToBase64String(Salt);
            var parsed = Util.GetSshaFields(text, Format.Ssha256);
            Assert.Equal(Format.Invalid, parsed.PasswordFormat);
            Assert.Equal(text, parsed.PasswordText);
            Assert.Equal(new byte[8], parsed.PasswordHashSalt);
        }

        [Fact]
        public void HashLoginPasswordB64_MatchesWhatGetStoredPasswordTypeKeeps_AndNullForUnsupportedFormats()
        {
            var util = new Util();
            var plain = Util.GetStoredPasswordType("{pt}2468");
            // For plain text, hashing the entry returns the entry itself, so it equals the stored
            // text.
            Assert.Equal(plain.PasswordText, util.HashLoginPasswordB64(plain, "2468"));

            var sha = Util.GetStoredPasswordType(PartnerUserPassword.Sha256 + Util.CreateSha256HashB64("2468"));
            Assert.Equal(sha.PasswordText, util.HashLoginPasswordB64(sha, "2468"));
            Assert.NotEqual(sha.PasswordText, util.HashLoginPasswordB64(sha, "2469"));

            // The stored salted form is base64 of the salted hash followed by the same salt bytes.
            var salted = Convert.ToBase64String(Util.CreateSaltSha256Hash("2468", Salt).Concat(Salt).ToArray());
            var ssha = Util.GetStoredPasswordType(PartnerUserPassword.Ssha256 + salted);
            Assert.Equal(ssha.PasswordText, util.HashLoginPasswordB64(ssha, "2468"));

            // Formats that HashLoginPasswordB64 does not handle give null rather than a hash.
            foreach (var format in new[] { Format.Sha384, Format.Sha512, Format.Ssha384, Format.Ssha512, Format.Md5, Format.NoPasscode, Format.Invalid })
            {
                Assert.Null(util.HashLoginPasswordB64(new PartnerUserPassword("x", format), "2468"));
            }
        }

        [Fact]
        public void GetBuildDate_CountsDaysFrom2000_AndNeedsFourParts()
        {
            // A third part of 366 yields 01-01-01, while a three-part version yields an empty
            // string.
            Assert.Equal("01-01-01", Util.GetBuildDate("1.0.366.0"));
            Assert.Equal("", Util.GetBuildDate("1.0.366"));
        }

        [Fact]
        public void EndpointAliases_AreExactAndCaseSensitive()
        {
            // Only these exact lowercase names count, so "Prod" and "mfa-sandbox" do not match.
            foreach (var alias in new[] { "production", "prod", "mfa", "cloud", "cloud2", "legacy" })
            {
                Assert.True(Util.IsEndpointProductionMfaAlias(alias));
            }
            Assert.False(Util.IsEndpointProductionMfaAlias("Prod"));
            Assert.False(Util.IsEndpointProductionMfaAlias("sandbox"));
            Assert.True(Util.IsEndpointSandboxMfaAlias("sandbox"));
            Assert.False(Util.IsEndpointSandboxMfaAlias("mfa-sandbox"));
        }
    }
}
