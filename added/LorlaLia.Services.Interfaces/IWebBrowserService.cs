namespace LorlaLia.Services.Interfaces
{
    public interface IWebBrowserService
    {
        void OpenWebBrowserTo(string url);
    }
}
