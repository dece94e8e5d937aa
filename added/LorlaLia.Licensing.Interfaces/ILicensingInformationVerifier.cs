namespace LorlaLia.Licensing.Interfaces
{
    public interface ILicensingInformationVerifier
    {
        bool IsValid(ILicenseInformation licenseInformation);
    }
}
