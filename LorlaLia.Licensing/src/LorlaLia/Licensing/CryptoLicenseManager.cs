/*
 * Wraps a single CryptoLicense that is stored in a file and shared by every instance, and turns
 * its status into a LicenseInformation snapshot. Each public entry point follows the same order.
 * It loads or sets the code, then resets the status and reads it into licenseStatus. Next it
 * fetches the exception message, contacting the online service when the status is Expired, and
 * finally builds the snapshot. Valid and expired licences are saved back to the file, and any
 * other state yields the community edition. Deactivation clears the code, saves and removes the
 * stored licence.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Media;
using LogicNP.CryptoLicensing;
using LorlaLia.Languages.Properties;
using LorlaLia.Licensing.Interfaces;
using Support;

namespace LorlaLia.Licensing
{
	public class CryptoLicenseManager : ICryptoLicenseManager
	{
		/// <summary>
		/// Sets the service address on the shared static licence each time an instance is created.
		/// </summary>
		public CryptoLicenseManager()
		{
			CryptoLicenseManager.license.LicenseServiceURL = StringDecoder.DecodeString( 21 );
		}

		/// <summary>
		/// Applies the code like Activate but builds no snapshot; only an Expired status maps to
		/// ExpiredLicense, and every other status maps to Invalid.
		/// </summary>
		public ActivationResult ActivateResult(string licenseCode)
		{
			CryptoLicenseManager.SetLicenseCode(licenseCode);
			this.RefreshStatus();
			this.UpdateStatusExceptionMessage();
			LicenseStatus licenseStatus = this.licenseStatus;
			if ( licenseStatus == LicenseStatus.Expired )
			{
				return ActivationResult.ExpiredLicense;
			}
			return ActivationResult.Invalid;
		}

		public void Activate(string licenseCode)
		{
			CryptoLicenseManager.SetLicenseCode(licenseCode);
			this.RefreshStatus();
			this.UpdateStatusExceptionMessage();
			this.BuildLicenseInformation();
		}

		public ILicenseInformation GetLicenseInformation()
		{
			// Loading from the file first replaces any code set earlier in memory, so the snapshot
			// reflects the stored licence.
			this.LoadLicense();
			this.RefreshStatus();
			this.UpdateStatusExceptionMessage();
			if ( CryptoLicenseManager.IsUpdateDue() )
			{
				this.UpdateLicenseFromOnlineLicenseService();
			}
			this.BuildLicenseInformation();
			return this.licenseInformation;
		}

		private static bool IsUpdateDue()
		{
			// An update is due once a full day has passed since last use: 23 hours gives Days 0
			// and no update, while 25 hours gives 1.
			return DateTime.Now.Subtract( CryptoLicenseManager.license.DateLastUsed ).Days > 0;
		}

		private void BuildLicenseInformation()
		{
			// Only Valid and Expired statuses are written to the file, so a code that fails
			// activation is not saved.
			if ( this.IsLicenseValid() )
			{
				CryptoLicenseManager.SaveLicense();
				this.SetProfessionalLicenseInformation( true );
			}
			else if ( this.IsLicenseExpired() )
			{
				CryptoLicenseManager.SaveLicense();
				this.SetProfessionalLicenseInformation( false );
			}
			else
			{
				this.SetCommunityLicenseInformation();
			}
		}

		public void DeactivateLicenseLocally()
		{
			string text = CryptoLicenseManager.license.DeactivateLocally();
			CryptoLicenseManager.license.LicenseCode = "";
			bool flag = CryptoLicenseManager.license.Save();
			bool flag2 = CryptoLicenseManager.license.Remove();
		}

		public void DeactivateLicense()
		{
			string text = CryptoLicenseManager.license.Deactivate();
			CryptoLicenseManager.license.LicenseCode = "";
			bool flag = CryptoLicenseManager.license.Save();
			bool flag2 = CryptoLicenseManager.license.Remove();
		}

		public bool GetMaxLicenseActivationsReached()
		{
			// Reads the status from the last refresh, so call it after Activate or
			// GetLicenseInformation.
			return this.licenseStatus == LicenseStatus.ActivationFailed &&
				   CryptoLicenseManager.license.HasMaxActivations;
		}

		public int GetMaxNumberOfMachineActivations()
		{
			return CryptoLicenseManager.license.MaxActivations;
		}

		private static void SaveLicense()
		{
			bool flag = CryptoLicenseManager.license.Save();
		}

		private static void SetLicenseCode(string licenseCode)
		{
			CryptoLicenseManager.license.ActivationContext = string.Empty;
			CryptoLicenseManager.license.LicenseCode = licenseCode;
		}

		private void LoadLicense()
		{
			bool flag = CryptoLicenseManager.license.Load();
		}

		private void SetCommunityLicenseInformation()
		{
			this.licenseInformation = new LicenseInformation( Resources.LorlaLiaCommunityEdition, Resources.CommunityLicense, "", "", "", DateTime.MinValue,
															  new SolidColorBrush( Colors.Black ), false, this.licenseStatus, GetMachineCode(),
															  GetStatusInformation() );
		}

		private void SetProfessionalLicenseInformation(bool isBusinessEditionActive)
		{
			string productName = Resources.LorlaLiaProfessionalEdition;
			var color = new SolidColorBrush( Colors.Green );
			string licenseNumber;
			string userName;
			string userCompany;
			string userEmail;
			DateTime expireDate; {
				var withBlock = CryptoLicenseManager.license;
				licenseNumber = withBlock.ID.ToString( CultureInfo.InvariantCulture );
				// For user data "Name=x#Company#mail", splitting on '=' gives "Name". Splitting on
				// '#' gives "Company" after skipping one part and "mail" after skipping two.
				// Missing '#' parts leave those values null, and without '=' the whole string
				// becomes the user name.
				userName = withBlock.UserData.Split( '=' ).FirstOrDefault();
				userEmail = withBlock.UserData.Split( '#' ).Skip( 2 ).FirstOrDefault();
				userCompany = withBlock.UserData.Split( '#' ).Skip( 1 ).FirstOrDefault();
				expireDate = withBlock.DateExpires;
			}
			this.licenseInformation = new LicenseInformation( productName, userName, userEmail, userCompany, licenseNumber, expireDate, color, isBusinessEditionActive,
															  this.licenseStatus, GetMachineCode(), GetStatusInformation() );
		}

		private void UpdateStatusExceptionMessage()
		{
			// An expired licence gets one online update attempt, which re-reads the status, before
			// the message is taken for that newer status. The null-conditional yields null when
			// the library returns no exception.
			if ( CryptoLicenseManager.license.Status == LicenseStatus.Expired )
			{
				this.UpdateLicenseFromOnlineLicenseService();
			}
			CryptoLicense currentLicense = CryptoLicenseManager.license;
			this.statusExceptionMessage = ( ( currentLicense != null ) ? currentLicense.GetStatusException( this.licenseStatus ) : null )?.Message;
		}

		public void UpdateLicenseFromOnlineLicenseService()
		{
			bool flag = CryptoLicenseManager.license.UpdateLicense( "" );
			// Re-reads the status so that licenseStatus reflects whatever UpdateLicense changed.
			this.RefreshStatus();
		}

		private void RefreshStatus()
		{
			// Resets the library status before reading it into licenseStatus, the field every
			// other check here uses.
			CryptoLicenseManager.license.ResetStatus();
			this.licenseStatus = CryptoLicenseManager.license.Status;
		}

		private bool IsLicenseValid()
		{
			return this.licenseStatus == LicenseStatus.Valid;
		}

		private bool IsLicenseExpired()
		{
			return this.licenseStatus == LicenseStatus.Expired;
		}

		public string GetStatusInformation()
		{
			string s;
			switch ( this.licenseStatus )
			{
			case LicenseStatus.Valid:
				s = Resources.LicenseActivatedSuccessfully + StringDecoder.DecodeString( 11 ) +
					Resources.CloseLorlaLiaActiveBusinessFeatures;
				break;
			case LicenseStatus.SignatureInvalid:
			case LicenseStatus.InValid:
				s = Resources.LicenseInvalid + StringDecoder.DecodeString( 16 ) +
					Resources.EnsureItIsEnteredInCorrectly;
				break;
			case LicenseStatus.Expired:
				s = Resources.LicenseExpired;
				break;
			case LicenseStatus.ActivationFailed:
				// Makes a network request on this path to tell an unreachable service apart from a
				// maximum-activations refusal or wrong details.
				if ( CryptoLicenseManager.IsLicenseServiceAvailable() )
				{
					if ( CryptoLicenseManager.license.HasMaxActivations )
					{
						s = Resources.ActivationFailure + StringDecoder.DecodeString( 1 ) +
							string.Format( Resources.MaxLicenseActivationsReached, GetMaxNumberOfMachineActivations() );
					}
					else
					{
						s = Resources.ActivationFailure + StringDecoder.DecodeString( 1 ) +
							Resources.LicenseDetailsIncorrect;
					}
				}
				else
				{
					s = Resources.ActivationFailure + StringDecoder.DecodeString( 1 ) +
						Resources.LicenseActivationSiteUnavailable;
				}
				break;
			case LicenseStatus.Deactivated:
				s = Resources.LicenseDeactivated;
				break;
			case LicenseStatus.DateRollbackDetected:
				s = Resources.DateRollBackNotification;
				break;
			default:
				// statusExceptionMessage may be null, which concatenates as an empty string.
				s = Resources.ActivationFailure + StringDecoder.DecodeString( 1 ) +
					this.statusExceptionMessage;
				break;
			}
			return s;
		}

		private static bool IsLicenseServiceAvailable()
		{
			// Any exception yields false, including a timeout or a non-success reply raised as
			// WebException; only status 200 counts as available.
			try
			{
				var httpWebRequest = (HttpWebRequest)WebRequest.Create( CryptoLicenseManager.license.LicenseServiceURL );
				var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				return httpWebResponse.StatusCode == HttpStatusCode.OK;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		private static string GetMachineCode()
		{
			return CryptoLicenseManager.license.GetLocalMachineCodeAsString();
		}

		/// <summary>
		/// Static, so every instance and every static helper reads and changes the same licence,
		/// which is stored to a file.
		/// </summary>
		private static readonly CryptoLicense license = new CryptoLicense( LicenseStorageMode.ToFile, StringDecoder.DecodeString( 110 ) );

		private LicenseInformation licenseInformation;

		private string statusExceptionMessage = "";

		private LicenseStatus licenseStatus;
	}
}
