using System;
using System.IO;
using System.Security.Cryptography;

namespace Licensing
{
    public sealed partial class LicensingLibraryVerifier
    {
        private static bool CheckSha256Hash(string fullPath, string expectedHash)
        {
            using (var sha256 = SHA256.Create())
            using (var stream = File.OpenRead(fullPath))
            {
                string hash = BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", "");
                return string.Equals(hash, expectedHash, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
