/*
 * Checks that a file under the root directory carries an Authenticode signature that
 * IAuthenticodeTools reports as trusted and whose certificate subject equals one fixed name.
 * SignatureVerifier calls it once per file it checks.
 */
using log4net;
using LorlaLia.Licensing.Implementations;
using LorlaLia.Licensing.Interfaces;
using System.IO;

namespace LorlaLia.Licensing.Implementations
{
    /// <summary>
    /// Takes a path relative to the root directory and returns true only when the file's signature
    /// passes both checks.
    /// </summary>
    public interface IFileSignatureVerifier
    {
        bool Verify(string file);
    }
}

namespace Licensing
{
    public sealed class FileSignatureVerifier : IFileSignatureVerifier
    {
        private readonly ILog _log;
        private readonly IAuthenticodeTools _authenticodeTools;
        private readonly IFileCertificateReader _fileCertificateReader;

        public FileSignatureVerifier(ILog log, 
                                     IAuthenticodeTools authenticodeTools,
                                     IFileCertificateReader fileCertificateReader)
        {
            _fileCertificateReader = fileCertificateReader;
            _log = log;
            _authenticodeTools = authenticodeTools;
        }

        public bool Verify(string file)
        {
            var fullPath = Path.Combine(Constants.GetRootDirectory(), file);
            
            // The trust check runs first, so the certificate subject is read only from files that
            // already have a trusted signature.
            if (!_authenticodeTools.IsTrusted(fullPath))
            {
                _log.Warn($"File {fullPath} has an invalid signature");
                return false;
            }

            var commonName = _fileCertificateReader.GetCertificateSubject(fullPath);

            // This is an exact string comparison, so the subject text returned by the reader must
            // match CommonName character for character.
            if (commonName != CommonName)
            {
                _log.Warn($"File has an incorrect signature {commonName}");
                return false;
            }

            return true;
        }

        #region Private properties

        private static string CommonName => "SIGNING_CERTIFICATE_COMMON_NAME";

        #endregion
    }
}
