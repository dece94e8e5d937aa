namespace LorlaLia.Licensing.Interfaces
{
    public enum ActivationResult
    {
        Invalid,
        ExpiredLicense
    }
}
