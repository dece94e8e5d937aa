/*
 * Returns the subject of the certificate that signed a file's first module, or null when that
 * module carries no signer certificate.
 */
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed class FileCertificateReader : IFileCertificateReader
    {
        public string GetCertificateSubject(string filePath)
        {
            // The path must name a loadable assembly, since Assembly.LoadFile throws otherwise and
            // no exception is caught here.
            X509Certificate certificate = Assembly.LoadFile(filePath).GetModules().First().GetSignerCertificate();
            if (certificate == null)
            {
                return null;
            }

            return certificate.Subject;
        }
    }
}
