using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Services.Interfaces;
using LorlaLia.Versioning.Interfaces;

namespace LorlaLia.UpdatesAvailable
{
    /// <summary>
    /// Asks the update agent whether a newer version is out and offers the download page when one
    /// is. The check at start stays quiet when there is nothing new or the service can't be
    /// reached; the check the user asks for says so.
    /// </summary>
    public class VersionService : IVersionService
    {
        private readonly IUpdateAgent _updateAgent;
        private readonly IPromptDialog _promptDialog;
        private readonly INotificationDialog _notificationDialog;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private bool _userAsked;

        public VersionService(IUpdateAgent updateAgent, IPromptDialog promptDialog, INotificationDialog notificationDialog,
            IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _updateAgent = updateAgent;
            _promptDialog = promptDialog;
            _notificationDialog = notificationDialog;
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _updateAgent.CheckForUpdatesCompleted += OnCheckForUpdatesCompleted;
        }

        public void CheckForUpdate()
        {
            _userAsked = false;
            _updateAgent.CheckForUpdates();
        }

        public void ManualCheckForUpdate()
        {
            _userAsked = true;
            _updateAgent.CheckForUpdates();
        }

        private void OnCheckForUpdatesCompleted(object sender, CheckForUpdatesCompletedEventArgs e)
        {
            switch (e.IsUpdateAvailable)
            {
                case UpdateAvailableStatus.ForcedUpdateAvailable:
                    OfferDownload(e.ForcedUpgradeMessage);
                    break;
                case UpdateAvailableStatus.RecommendedUpdateAvailable:
                    OfferDownload(e.RecommendedUpgradeMessage);
                    break;
                case UpdateAvailableStatus.NewUpdateIsAvailable:
                    OfferDownload(Resources.NewVersionAvailableWouldYouLikeToVisitTheDownloadPage);
                    break;
                case UpdateAvailableStatus.ErrorFindingUpdateAvailableStatus:
                    if (_userAsked)
                        _notificationDialog.ShowError(Resources.ErrorCheckingUpdateService, Resources.CheckForUpdate);
                    break;
                default:
                    if (_userAsked)
                        _notificationDialog.ShowInformation(Resources.YouAreRunningTheLatestVersion, Resources.CheckForUpdate);
                    break;
            }
        }

        private void OfferDownload(string message)
        {
            _promptDialog.PromptYesNo(message, Resources.NewVersion, () => _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToUpdateWebsite));
        }
    }
}
