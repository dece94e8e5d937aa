/*
 * Backs the licence information window. Every displayed value is copied from one
 * LicenseInformation snapshot taken by UpdateLicenseInformation. That method runs at construction
 * and after activation and both kinds of deactivation, which keeps the bound text, colour and
 * edition visibility in step with the licence manager. Activation opens the key entry dialog
 * modally over this window and refreshes afterwards, whatever the outcome. Sync pulls licence data
 * from the online service, and closing is signalled through CloseWindow.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using LogicNP.CryptoLicensing;
using JetBrains.Annotations;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Licensing.Interfaces;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Licensing
{
	public class LicenseInformationViewModel : DialogViewModelBase
	{
	    private readonly ICryptoLicenseManager _cryptoLicenseManager;
	    private readonly IPromptDialog _promptDialog;
	    private readonly INotificationDialog _notificationDialog;
	    private readonly IVersion _version;
	    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
	    private string _userName;
        private string _licenseNumber;
	    private string _licenseCode;
	    private string _productVersion;
	    private string _userInformation;
	    private string _partialMachineCode;
	    private SolidColorBrush _licenseColor;
	    private string _licenseDetails;
	    /// <summary>
	    /// Latest snapshot. IsProVersion, NotProVersion and GetTruncatedMachineCode read it, so it
	    /// must be set before the view binds, which the constructor's final call ensures.
	    /// </summary>
	    private ILicenseInformation _licenseInformation;


        public LicenseInformationViewModel(ICryptoLicenseManager cryptoLicenseManager,
                                          INotificationDialog notificationDialog,
                                          IPromptDialog promptDialog, IVersion version, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _cryptoLicenseManager = cryptoLicenseManager;
            _version = version;
            _promptDialog = promptDialog;
            _notificationDialog = notificationDialog;
            ActivateCommand = new DelegateCommand<object>(_ => OnActivate());
            DeactivateCommand = new DelegateCommand<object>(_ => OnDeactivate()); ;
            OrderOnlineCommand = new DelegateCommand<object>(_ => OnOrderOnline());
            CancelCommand = new DelegateCommand<object>(_ => OnCancel());
            SyncWithLicenseServerCommand = new DelegateCommand<object>(_ => OnSync());
            DeactivateLicenseWithServiceCommand = new DelegateCommand<object>(_ => OnDeactivateLicense()); ;
            // Placed after all fields are assigned, because it reads _cryptoLicenseManager and
            // _version and fills every refreshed property before the view first reads them.
            UpdateLicenseInformation();
        }

        [UsedImplicitly]
        public DelegateCommand<object> ActivateCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> DeactivateCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> OrderOnlineCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> CancelCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> SyncWithLicenseServerCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> DeactivateLicenseWithServiceCommand
        {
            get;
            private set;
        }


        /// <summary>
        /// Plain holders that raise change notification. UserName, LicenseNumber and LicenseCode
        /// are never set in this class, while ProductVersion, LicenseDetails, PartialMachineCode,
        /// UserInformation and LicenseColor are overwritten on each refresh.
        /// </summary>
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string LicenseNumber
        {
            get
            {
                return _licenseNumber;
            }
            set
            {
                _licenseNumber = value;
                OnPropertyChanged("LicenseNumber");
            }
        }

        public string LicenseCode
        {
            get
            {
                return _licenseCode;
            }
            set
            {
                _licenseCode = value;
                OnPropertyChanged("LicenseCode");
            }
        }

        public SolidColorBrush LicenseColor
        {
            get
            {
                return _licenseColor;
            }
            set
            {
                _licenseColor = value;
                OnPropertyChanged("LicenseColor");
            }
        }

	    public string LicenseDetails
	    {
	        get
	        {
	            return _licenseDetails;
	        }
	        set
	        {
	            _licenseDetails = value;
	            OnPropertyChanged("LicenseDetails");
	        }
	    }


	    public string ProductVersion
        {
            get
            {
                return _productVersion;
            }
            set
            {
                _productVersion = value;
                OnPropertyChanged("ProductVersion");
            }
        }

        public string PartialMachineCode
        {
            get
            {
                return _partialMachineCode;
            }
            set
            {
                _partialMachineCode = value;
                OnPropertyChanged("PartialMachineCode");
            }
        }

        public string UserInformation
        {
            get
            {
                return _userInformation;
            }
            set
            {
                _userInformation = value;
                OnPropertyChanged("UserInformation");
            }
        }

        /// <summary>
        /// Computed from the snapshot with no setter, so the view only sees a change when
        /// UpdateLicenseInformation raises this name explicitly. NotProVersion is always its exact
        /// opposite.
        /// </summary>
        public Visibility IsProVersion
        {
            get { return _licenseInformation.IsBusinessEditionActive ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility NotProVersion
        {
            get { return _licenseInformation.IsBusinessEditionActive ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// Asks for the window to close through the base class's CloseWindow property instead of a
        /// dialog result.
        /// </summary>
        private void OnCancel()
        {
            CloseWindow = true;
        }

	    /// <summary>
	    /// Deactivates through the licence manager's DeactivateLicense, as opposed to
	    /// DeactivateLicenseLocally in OnDeactivate. Both refresh the snapshot so edition
	    /// visibility and colour change at once.
	    /// </summary>
	    private void OnDeactivateLicense()
	    {
            _cryptoLicenseManager.DeactivateLicense();

	        UpdateLicenseInformation();
	    }

	    /// <summary>
	    /// The child dialog reuses this view model's licence manager and dialog services. First
	    /// throws if no LicenseInformationView is open, and the refresh runs whether the dialog
	    /// ended with OK or cancel.
	    /// </summary>
	    private void OnActivate()
        {
	        var logIn = new LicenseActivationView();
            var logInviewModel = new LicenseActivationViewModel(_cryptoLicenseManager, _notificationDialog, _promptDialog);
            logIn.DataContext = logInviewModel;

            var myLogInwindow = logIn.ShowDialogModal(Application.Current.Windows.OfType<LicenseInformationView>().First());

            UpdateLicenseInformation();
        }

        private void OnDeactivate()
        {
            _cryptoLicenseManager.DeactivateLicenseLocally();
            UpdateLicenseInformation();
        }

        private void OnOrderOnline()
        {
            // Opens the configured link through the shell, so the system's default handler for
            // that link opens it.
            Process.Start(_lorlaLiaEnvironment.LinkToLorlaLiaProUri);
        }

        /// <summary>
        /// Takes a new snapshot and derives the display strings from it. It then raises
        /// notifications for the two computed visibility properties, which cannot announce changes
        /// themselves.
        /// </summary>
        private void UpdateLicenseInformation()
        {
            _licenseInformation = _cryptoLicenseManager.GetLicenseInformation();

            ProductVersion = _licenseInformation.ProductName;

            LicenseDetails = Resources.Version + ": :" + _version.ToString();
            PartialMachineCode = Resources.PartialMachineCode+ " " + GetTruncatedMachineCode();

            // A free edition shows the not-available text; otherwise the expiry is formatted as a
            // short date in the current culture.
            string expirationDate = IsFreeEdition(_licenseInformation) ? Resources.NoneNotAvailable : _licenseInformation.ExpiryDate.ToShortDateString();

            // Joins name, email, licence number, expiry and company, each on its own line; some
            // lines end with a trailing space before the break.
            UserInformation = _licenseInformation.UserName
                              + " " +  Environment.NewLine
                              + _licenseInformation.UserEmail
                              + " " + Environment.NewLine
                              + _licenseInformation.LicenseNumber
                              + Environment.NewLine + expirationDate 
                              + " " + Environment.NewLine
                              + _licenseInformation.UserCompany;

            LicenseColor = _licenseInformation.Color;

            OnPropertyChanged("IsProVersion");
            OnPropertyChanged("NotProVersion");
        }

        /// <summary>
        /// Keeps the first four and last three characters. For example, "ABCDEFGHIJ" becomes "ABCD"
        /// + "HIJ" = "ABCDHIJ". A seven-character code comes back whole, and shorter codes are
        /// returned unchanged.
        /// </summary>
        private string GetTruncatedMachineCode()
        {
            var machineCode = _licenseInformation.MachineCode;
            return machineCode.Length < 7 ? machineCode : machineCode.Substring(0, 4) + machineCode.Substring(machineCode.Length - 3, 3);

        }

        /// <summary>
        /// Treats an unset expiry (DateTime.MinValue) or any expiry in year 9999 as a licence
        /// without expiry, which the display reports as not available.
        /// </summary>
        private static bool IsFreeEdition(ILicenseInformation licenseInformation)
        {
            var isFreeEdition = licenseInformation.ExpiryDate == System.DateTime.MinValue || licenseInformation.ExpiryDate.Year == 9999;
            return isFreeEdition;
        }

	    /// <summary>
	    /// The success notification appears once UpdateLicenseFromOnlineLicenseService returns. The
	    /// snapshot is not re-read here, so the shown fields keep their earlier values until
	    /// another action refreshes them.
	    /// </summary>
	    private void OnSync()
	    {
            _cryptoLicenseManager.UpdateLicenseFromOnlineLicenseService();
            _notificationDialog.ShowInformation("Your license has been updated", LorlaLia.Languages.Properties.Resources.Success);
        }


    }
}
