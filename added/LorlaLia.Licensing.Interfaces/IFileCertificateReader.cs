namespace LorlaLia.Licensing.Interfaces
{
    public interface IFileCertificateReader
    {
        string GetCertificateSubject(string filePath);
    }
}
