namespace LorlaLia.Licensing.Interfaces
{
    public interface ILicensingLibraryVerifier
    {
        bool IsValid(string fileName, string expectedHash);
    }
}
