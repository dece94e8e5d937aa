namespace LorlaLia.Licensing.Interfaces
{
    public interface IActivationSite
    {
        string Url { get; }
    }
}
