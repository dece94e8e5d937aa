namespace LorlaLia.Licensing.Interfaces
{
    public interface ISignatureVerifier
    {
        bool IsValid();
    }
}
