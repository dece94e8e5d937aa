using LorlaLia.Dialog.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Themes;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia
{
    /// <summary>
    /// Answers the events that belong to the whole program rather than to one tab: a change of
    /// language or theme, a web page to open and a message to show.
    /// </summary>
    public class GlobalEvents : IGlobalEvents
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageSelector _languageSelector;
        private readonly IThemeSelector _themeSelector;
        private readonly IWebBrowserService _webBrowserService;
        private readonly INotificationDialog _notificationDialog;

        public GlobalEvents(IEventAggregator eventAggregator, ILanguageSelector languageSelector, IThemeSelector themeSelector,
            IWebBrowserService webBrowserService, INotificationDialog notificationDialog)
        {
            _eventAggregator = eventAggregator;
            _languageSelector = languageSelector;
            _themeSelector = themeSelector;
            _webBrowserService = webBrowserService;
            _notificationDialog = notificationDialog;
        }

        public void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ChangeLanguageEvent>().Subscribe(_languageSelector.SwitchLanguage);
            _eventAggregator.GetEvent<ChangeThemeEvent>().Subscribe(_themeSelector.SwtichVisualTheme);
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Subscribe(x => _webBrowserService.OpenWebBrowserTo(x.Url));
            _eventAggregator.GetEvent<DisplayErrorMessageBox>().Subscribe(x => _notificationDialog.ShowError(x.Item1, x.Item2));
            _eventAggregator.GetEvent<DisplayNormalMessageBox>().Subscribe(_notificationDialog.ShowInformation);
        }
    }
}
