/*
 * Fetches the current licence snapshot once and runs three independent checks on it, each of which
 * may show a warning dialog. The checks look for expiry within five days, a detected clock
 * rollback and expiry already passed. The two expiry checks use disjoint day ranges, so at most
 * one of them fires.
 */
using System;
using LogicNP.CryptoLicensing;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Support;

namespace LorlaLia.Licensing
{
	public class LicenseNotifier : ILicenseNotifier
	{
		public LicenseNotifier( ICryptoLicenseManager cryptoLicenseManager, INotificationDialog notificationDialog,
								ISettingsMiscWrapper settingsMiscWrapper )
		{
			this.settingsMiscWrapper = settingsMiscWrapper;
			this.cryptoLicenseManager = cryptoLicenseManager;
			this.notificationDialog = notificationDialog;
		}

		public void NotifyUsersIfAnyLicensingProblems()
		{
			ILicenseInformation licenseInformation = this.cryptoLicenseManager.GetLicenseInformation();
			this.NotifyIfLicenseExpiresSoon(licenseInformation);
			this.NotifyIfDateRolledBack(licenseInformation);
			this.NotifyIfLicenseExpired(licenseInformation);
		}

		private void NotifyIfLicenseExpired(ILicenseInformation licenseInformation)
		{
			// TimeSpan.Days truncates toward zero, so it turns negative only after a full day past
			// expiry. Half a day past still counts as 0 and gets the expires-soon warning instead.
			// The second condition also needs the stored last run date to be on or before the
			// expiry day.
			if ( LicenseNotifier.GetTimeUntilExpiry(licenseInformation).Days < 0 &&
				 this.settingsMiscWrapper.LastRunDate <= licenseInformation.ExpiryDate.Date )
			{
				this.notificationDialog.ShowWarning( Resources.Error + StringDecoder.DecodeString( 1 ) +
													 Resources.YourLicenseHasExpired );
			}
		}

		private void NotifyIfDateRolledBack(ILicenseInformation licenseInformation)
		{
			if ( licenseInformation.ActivationStatus == LicenseStatus.DateRollbackDetected )
			{
				this.notificationDialog.ShowWarning( Resources.DateRollBackNotification + Resources.BusinessEditionFeaturesWillBeUnAvailable );
			}
		}

		private void NotifyIfLicenseExpiresSoon(ILicenseInformation licenseInformation)
		{
			TimeSpan timeSpan = LicenseNotifier.GetTimeUntilExpiry(licenseInformation);
			// Covers 0 to 5 whole days: 5.9 days left gives 5 and warns, while 6.1 gives 6 and
			// does not.
			if ( timeSpan.Days <= 5 && timeSpan.Days >= 0 )
			{
				this.notificationDialog.ShowWarning( Resources.Warning + StringDecoder.DecodeString( 1 ) +
													 Resources.YourLicenseWillExpireIn + StringDecoder.DecodeString( 8 ) + timeSpan.Days +
													 StringDecoder.DecodeString( 8 ) + Resources.Days +
													 Resources.PleaseCheckYourSubscriptionDetails );
			}
		}

		private static TimeSpan GetTimeUntilExpiry(ILicenseInformation licenseInformation)
		{
			return licenseInformation.ExpiryDate - DateTime.Now;
		}

		private readonly ICryptoLicenseManager cryptoLicenseManager;

		private readonly INotificationDialog notificationDialog;

		private readonly ISettingsMiscWrapper settingsMiscWrapper;
	}
}
