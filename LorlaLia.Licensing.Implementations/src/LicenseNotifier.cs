/*
 * Checks the current license for problems and notifies the user about them. It reads license
 * information once through the manager's time-limited cache, then runs the activation-issue check
 * followed by the check for expiry within 30 days.
 */
using LorlaLia.Core.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed partial class LicenseNotifier : ILicenseNotifier
    {
        private readonly ICryptoLicenseManager _licenseManager;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISettingsMiscWrapper _settingsWrapper;

        private static int _isRunning = 0;

        public LicenseNotifier(
            ICryptoLicenseManager licenseManager,
            INotificationDialog notificationDialog,
            ISettingsMiscWrapper settingsMiscWrapper)
        {
            _settingsWrapper = settingsMiscWrapper;
            _licenseManager = licenseManager;
            _notificationDialog = notificationDialog;
        }

        public void NotifyUsersIfAnyLicensingProblems()
        {
            // Reading through the cache means calls within the cooldown reuse the previous
            // information instead of reloading it.
            var licenseInformation = _licenseManager.GetCachedLicenseInformation();

            NotifyUserOfActivationIssue(licenseInformation);

            NotifyIfLicenseExpiryDateIsWithin30Days(licenseInformation);
        } 
    }
}
