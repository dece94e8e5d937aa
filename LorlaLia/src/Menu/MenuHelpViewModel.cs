/*
 * Backs the help menu by turning each command into an event, a dialog or a service call. Web pages
 * and the keyboard shortcuts report are not opened here: the matching methods publish events that
 * other components handle. The About dialog can be reached through its command or through
 * ShowHelpAboutFormEvent, and both paths end in the same factory call. Licence information gets a
 * fresh view model built from the injected services, while support bundles and update checks go to
 * their services, with only the bundle result turned into a message here.
 */
using System;
using System.Windows;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.OSEnvironment.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Core.Interfaces;
using LorlaLia.Licensing;
using LorlaLia.Versioning.Interfaces;
using log4net;
using LorlaLia.About;
using LorlaLia.DateTime.Interfaces;
using INotificationDialog = LorlaLia.Dialog.Interfaces.INotificationDialog;
using IPromptDialog = LorlaLia.Dialog.Interfaces.IPromptDialog;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Menu
{
    public partial class MenuHelpViewModel : ViewModelBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ITimerOnUIThreadFactory _timerOnUiThreadFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly INotificationDialog _notificationDialog;
        /// <summary>
        /// The licence manager, prompt dialog and version are only forwarded to each new
        /// LicenseInformationViewModel; no other method here reads them.
        /// </summary>
        private readonly ICryptoLicenseManager _cryptoLicenseManager;
        private readonly IPromptDialog _promptDialog;
        private readonly IVersion _version;
        private readonly ILorlaLiaAnalytics _analytics;
        private readonly ILorlaLiaDateTime _lorlaLiaDateTime;
        private readonly LorlaLia.Interfaces.Support.ISupportBundleService _supportBundleService;
        private readonly IWindowsExplorerService _windowsExplorerService;
        private readonly IVersionService _versionService;
        private readonly IApplicationWrapper _applicationWrapper;
        private readonly IApplicationShutdown _applicationShutdown;
        private readonly ILog _logger;
        private readonly CommunityEditionViewDialogFactory _communityEditionViewDialogFactory;

        public MenuHelpViewModel(IEventAggregator eventAggregator, 
                                 IWebBrowserService webBrowserService, 
                                 ITimerOnUIThreadFactory timerOnUiThreadFactory,
                                 ILorlaLiaEnvironment lorlaLiaEnvironment,
                                 ICryptoLicenseManager cryptoLicenseManager,
                                 INotificationDialog notificationDialog,
                                 IPromptDialog promptDialog,
                                 IVersion version,
                                 ILorlaLiaAnalytics analytics,
                                 ILorlaLiaDateTime lorlaLiaDateTime,
                                 LorlaLia.Interfaces.Support.ISupportBundleService supportBundleService,
                                 IWindowsExplorerService windowsExplorerService,
                                 IVersionService versionService,
                                 IApplicationWrapper applicationWrapper,
                                 IApplicationShutdown applicationShutdown,
                                 ILog logger,
                                 CommunityEditionViewDialogFactory communityEditionViewDialogFactory)
        {
            _version = version;
            _analytics = analytics;
            _lorlaLiaDateTime = lorlaLiaDateTime;
            _supportBundleService = supportBundleService;
            _windowsExplorerService = windowsExplorerService;
            _versionService = versionService;
            _applicationWrapper = applicationWrapper;
            _applicationShutdown = applicationShutdown;
            _logger = logger;
            _communityEditionViewDialogFactory = communityEditionViewDialogFactory;
            _promptDialog = promptDialog;
            _notificationDialog = notificationDialog;
            _cryptoLicenseManager = cryptoLicenseManager;
            _eventAggregator = eventAggregator;
            _webBrowserService = webBrowserService;
            _timerOnUiThreadFactory = timerOnUiThreadFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;

            // The event payload is ignored, and each publication opens the About dialog once,
            // exactly as the menu command does.
            _eventAggregator.GetEvent<ShowHelpAboutFormEvent>().Subscribe(x => ShowAboutView());
            // Commands given a predicate that returns true, and those built with no predicate at
            // all, are always executable; none of them depends on licence or edition state.
            HelpAboutCommand = new DelegateCommand<object>(x => ShowAboutView(), arg => true);
            HelpOnlineTutorialsCommand = new DelegateCommand<object>(obj => BrowseToTutorialsPage(), arg => true);
            HelpSendFeedbackCommand = new DelegateCommand<object>(obj => BrowseToSendFeedbackPage(), arg => true);
            HelpReportABugCommand = new DelegateCommand<object>(obj => BrowseToReportABugPage(), arg => true);
            SuggestAFeatureCommand = new DelegateCommand<object>(obj => BrowseToSuggestAFeaturePage(), arg => true);
            HowDoICommand = new DelegateCommand<object>(obj => BrowseToHowDoIPage(), arg => true);
            BundleFilesForSupportCommand = new DelegateCommand<object>(obj => BundleFilesForSupport());
            CheckForUpdateCommand = new DelegateCommand<object>(obj => CheckForUpdate());
            LicenceInformationCommand = new DelegateCommand<object>(obj => ShowLicenseInformationView());
            ReleaseNotesCommand = new DelegateCommand<object>(obj => BrowseToReleaseNotesPage());
            ViewKeyboardShortcutsCommand =
                new DelegateCommand<object>(obj => ViewKeyboardShortcuts(), arg => true);
        }

        /// <summary>
        /// Each Browse method follows the same pattern: it publishes RequestOpenWebsiteEvent with
        /// the environment's URL for that page and a fixed label, and the subscriber that handles
        /// the event opens the page, so these methods never call the web browser service
        /// themselves.
        /// </summary>
        private void BrowseToSendFeedbackPage()
        {
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Publish(new RequestOpenWebsiteEventArgs(_lorlaLiaEnvironment.LinkToContactWebsite, "send_feedback"));
        }

        private void BrowseToReportABugPage()
        {
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Publish(new RequestOpenWebsiteEventArgs(_lorlaLiaEnvironment.LinkToReportABugPage, "report_a_bug"));
        }

        private void BrowseToSuggestAFeaturePage()
        {
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Publish(new RequestOpenWebsiteEventArgs(_lorlaLiaEnvironment.LinkToSuggestAFeaturePage, "request_a_feature"));
        }

        private void BrowseToHowDoIPage()
        {
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Publish(new RequestOpenWebsiteEventArgs(_lorlaLiaEnvironment.LinkToHowDoIPage, "how_do_i"));
        }

        private void BrowseToTutorialsPage()
        {
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Publish(new RequestOpenWebsiteEventArgs(_lorlaLiaEnvironment.LinkToTutorialsWebsite, "tutorials"));
        }

        private void BrowseToReleaseNotesPage()
        {
            _eventAggregator.GetEvent<RequestOpenWebsiteEvent>().Publish(new RequestOpenWebsiteEventArgs(_lorlaLiaEnvironment.LinkToReleaseNotesWebsite, "release_notes"));
        }

        public DelegateCommand<object> HelpAboutCommand { get; }
        public DelegateCommand<object> LicenceInformationCommand { get; }
        public DelegateCommand<object> HelpOnlineTutorialsCommand { get; }
        public DelegateCommand<object> HelpSendFeedbackCommand { get; }
        public DelegateCommand<object> HelpReportABugCommand { get; }
        public DelegateCommand<object> SuggestAFeatureCommand { get; }
        public DelegateCommand<object> HowDoICommand { get; }
        public DelegateCommand<object> BundleFilesForSupportCommand { get; }
        public DelegateCommand<object> CheckForUpdateCommand { get; }
        public DelegateCommand<object> ReleaseNotesCommand { get; }
        public DelegateCommand<object> ViewKeyboardShortcutsCommand { get; }

        /// <summary>
        /// Creating and showing the dialog is left wholly to the factory; the command argument is
        /// not passed on.
        /// </summary>
        private void ShowAboutView()
        {
            _communityEditionViewDialogFactory.ShowDialog();
        }

        private void ShowLicenseInformationView()
        {
            // A new view and view model are built on every call, so no licence dialog state is
            // carried from one opening to the next.
            var licenseInformationView = new LicenseInformationView();
            var licenseInformationViewModel = new LicenseInformationViewModel(_cryptoLicenseManager, _notificationDialog, _promptDialog, _version, _lorlaLiaEnvironment);
            licenseInformationView.DataContext = licenseInformationViewModel;
            licenseInformationView.ShowDialogModal();
        }

        private void CheckForUpdate()
        {
            // Nothing is shown here for the outcome; whatever the user sees about available
            // updates comes from the version service.
            _versionService.ManualCheckForUpdate();
        }

        private void BundleFilesForSupport()
        {
            // The result reports whether the bundle file was saved, together with its folder, file
            // name and size.
            var supportFileCreationResult = _supportBundleService.CreateSupportFile();
            // When the file was not saved the method returns quietly: no success dialog is shown
            // and Explorer is not opened.
            if (!supportFileCreationResult.FileSavedSuccessfully) return;
            // The message is the success text, a blank line, then three lines each built as a
            // resource label, the separator resource and a value, in the order location, name,
            // size; for a bundle saved as support.zip in C:\Temp, the second and third lines end
            // in C:\Temp and support.zip.
            var successMessage = Languages.Properties.Resources.SupportBundleCreatedSuccessfully + 
                                       "\n\n" +
                                       Languages.Properties.Resources.FileLocation +
                                       Languages.Properties.Resources.Separator +
                                       supportFileCreationResult.FileLocation +
                                       "\n" +
                                       Languages.Properties.Resources.FileName +
                                       Languages.Properties.Resources.Separator + 
                                       supportFileCreationResult.FileName +
                                       "\n" +
                                       Languages.Properties.Resources.FileSize +
                                       Languages.Properties.Resources.Separator +
                                       supportFileCreationResult.FileSize;
            _notificationDialog.ShowInformation(successMessage, Languages.Properties.Resources.Success);
            // Explorer is opened after the information dialog call, at the same folder the message
            // reports.
            _windowsExplorerService.OpenWindowsExplorerAt(supportFileCreationResult.FileLocation);
        }

        private void ViewKeyboardShortcuts()
        {
            // The payload is null; the shortcuts report is produced by whichever component
            // subscribes to PrintKeyboardShortcutsReportEvent.
            _eventAggregator.GetEvent<PrintKeyboardShortcutsReportEvent>().Publish(null);
        }

        /// <summary>
        /// Recomputed from the environment's edition flag on every read: with the business edition
        /// active the menu text is the About text, otherwise the Subscribe text.
        /// </summary>
        public string SubscribeText
        {
            get
            {
                if (_lorlaLiaEnvironment.IsBusinessEditionActive)
                {
                    return Languages.Properties.Resources.AboutLorlalia;
                }

                return Languages.Properties.Resources.Subscribe;
            }
        }
    }
}
