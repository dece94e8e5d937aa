using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.About
{
    /// <summary>
    /// Opens the About window, which shows the edition; outside the business edition it can be
    /// closed only after a short delay.
    /// </summary>
    public class CommunityEditionViewDialogFactory
    {
        private readonly IWebBrowserService _webBrowserService;
        private readonly ITimerOnUIThreadFactory _timerOnUiThreadFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ICryptoLicenseManager _cryptoLicenseManager;
        private readonly ILorlaLiaAnalytics _analytics;

        public CommunityEditionViewDialogFactory(IWebBrowserService webBrowserService, ITimerOnUIThreadFactory timerOnUiThreadFactory,
            ILorlaLiaEnvironment lorlaLiaEnvironment, ICryptoLicenseManager cryptoLicenseManager, ILorlaLiaAnalytics analytics)
        {
            _webBrowserService = webBrowserService;
            _timerOnUiThreadFactory = timerOnUiThreadFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _cryptoLicenseManager = cryptoLicenseManager;
            _analytics = analytics;
        }

        public void ShowDialog()
        {
            var view = new AboutView
                           {
                               DataContext = new AboutViewModel(_webBrowserService, _timerOnUiThreadFactory, _lorlaLiaEnvironment, _cryptoLicenseManager, _analytics)
                           };
            view.ShowDialogModal();
        }
    }
}
