namespace LorlaLia.Licensing.Interfaces
{
    public interface IAuthenticodeTools
    {
        bool IsTrusted(string fileName);
    }
}
