// STAND-IN for the licence-key library, which no registry serves. Its issuer of keys cannot be
// had here, so the verifier refuses every key: it never answers AuthenticKey. Only the members
// that src/ calls exist.
namespace AppSoftware.LicenceEngine.Common
{
    /// <summary>One key byte set: its position in the key and the three values that derive it.</summary>
    public class KeyByteSet
    {
        public KeyByteSet(int keyByteNo, byte keyByteA, byte keyByteB, byte keyByteC)
        {
        }
    }
}

namespace AppSoftware.LicenceEngine.KeyVerification
{
    using AppSoftware.LicenceEngine.Common;

    public enum PkvKeyVerificationResult
    {
        KeyInvalid,
        KeyBlackListed,
        KeyPhoney,
        AuthenticKey
    }

    public class PkvKeyVerifier
    {
        /// <summary>
        /// Without the issuer there is nothing to check a key against, so every key is refused:
        /// an empty key as invalid, any other as phoney.
        /// </summary>
        public PkvKeyVerificationResult VerifyKey(string key, KeyByteSet[] keyByteSetsToVerify, int totalKeyByteSets, string[] blackListedSeeds)
        {
            return string.IsNullOrEmpty(key) ? PkvKeyVerificationResult.KeyInvalid : PkvKeyVerificationResult.KeyPhoney;
        }
    }
}
