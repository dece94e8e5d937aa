namespace LorlaLia.Licensing.Interfaces
{
    public interface ICrackPrevention
    {
        ICryptoLicenseManager CryptoLicenseManager { get; set; }

        void Run();
    }
}
