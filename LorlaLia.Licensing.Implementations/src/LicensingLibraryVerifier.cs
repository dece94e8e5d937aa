/*
 * Checks that a named file exists under the application's root directory and matches an expected
 * SHA-256 hash, logging at debug level when the hash does not match.
 */
using System.IO;
using log4net;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed partial class LicensingLibraryVerifier : ILicensingLibraryVerifier
    {
        private readonly ILog _log;
        public LicensingLibraryVerifier(ILog log)
        {
            _log = log;
        }

        public bool IsValid(string fileName, string expectedHash)
        {
            var fullPath = Path.Combine(Constants.GetRootDirectory(), fileName);

            // A missing file returns false without a log entry, unlike a hash mismatch.
            if (!File.Exists(fullPath))
            {
                return false;
            }
            // CheckSha256Hash is declared in another part of this partial class; it gets the full
            // path, not the bare file name.
            var isValid = CheckSha256Hash(fullPath, expectedHash);
            if (!isValid)
            {
                _log.Debug($"File {fileName} was not registered");
            }
            return isValid;
        }
    }
}
