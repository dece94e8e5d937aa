namespace LorlaLia.Licensing.Interfaces
{
    public interface ICryptoLicenseManager
    {
        ILicenseInformation GetLicenseInformation();

        void Activate(string licenseCode);

        void DeactivateLicense();

        void DeactivateLicenseLocally();

        bool GetMaxLicenseActivationsReached();

        void UpdateLicenseFromOnlineLicenseService();
    }
}
