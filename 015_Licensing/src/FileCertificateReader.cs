using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed class FileCertificateReader : IFileCertificateReader
    {
        public string GetCertificateSubject(string filePath)
        {
            X509Certificate certificate = CertificateLoader.Invoke(SharedInstanceHolderEmber.Invoke(AssemblyFileLoader.Invoke(filePath)).First());
            if (certificate == null)
            {
                return null;
            }

            return CertificateSubjectReader.Invoke(certificate);
        }
    }
}
