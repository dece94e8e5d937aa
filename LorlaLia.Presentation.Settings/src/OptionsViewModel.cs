/*
 * Backs the options dialog. On construction it copies the stored user, company, banking,
 * job-default, client, delivery and data settings into bindable properties. The dialog edits those
 * properties, and nothing goes back to the stores until Save runs, so Cancel only has to close the
 * window. Two flags and a path hold the pending company-logo choice, and Save turns them into a
 * set or a delete in the image repository before it writes the settings. A separate flag, set by
 * the data-location, data-server and screen cut-line setters, decides whether Save also sends the
 * optimisation-settings notification. After writing, Save reloads the sheet materials, publishes
 * the change event and asks the window to close.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Nearly every property mirrors one stored setting. Each setter returns early when the value
    /// is unchanged, so PropertyChanged is raised only for real changes.
    /// </summary>
    public class OptionsViewModel : ViewModelBase
    {
        /// <summary>
        /// SetProperties reads each property from one of these settings stores, and Save writes it
        /// back to the same store in the same grouping.
        /// </summary>
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ISettingsJobDefaults _settingsJobDefaults;

        /// <summary>
        /// Save and the commands use these services: the event aggregator publishes
        /// NotifyOptimizationSettingsChanged, the repository writer persists the stores, and the
        /// sheet material repository loads into _sheetMaterials.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly ISettingsRepositoryWriter _settingsRepositoryWriter;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly ISettingsJobClient _settingsJobClient;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly TaxSettingsSelectorFactory _taxSettingsSelectorViewModelFactory;

        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsDelivery _settingsDelivery;
        private readonly ISettingsUser _settingsUser;
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        /// <summary>
        /// Only the constructor that also takes the starting tab assigns this. Every command that
        /// records analytics and every default-restore helper calls it.
        /// </summary>
        private readonly ILorlaLiaAnalytics _analyticsTracker;

        /// <summary>
        /// Also assigned only in the tab-taking constructor. RestoreDefaults and
        /// RestoreAllDefaultTabs pass their work to this yes/no prompt as a callback.
        /// </summary>
        private readonly IPromptDialog _promptDialog;

        /// <summary>
        /// The factory opens the picker and calls back ImageSelected, the validator checks the
        /// chosen path, and the repository keeps the stored logo under CompanyLogoName.
        /// </summary>
        private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
        private readonly ImageValidator _imageValidator;
        private readonly IImageRepository _imageRepository;

        /// <summary>
        /// Pending logo state until Save. Every shown method that sets one of these clears the
        /// other, so at most one is true. newCompanyImageSelected means store NewCompanyLogoPath,
        /// companyLogoRemoved means delete the stored logo, and both false means keep what is
        /// stored.
        /// </summary>
        private bool newCompanyImageSelected;
        private bool companyLogoRemoved;

        private int _tabSelectedIndex;
        private string _version;
        private string _userTitle;
        private string _userEmailAddress;
        private string _userName;
        private string _companyName;
        private string _companyRegNumber;
        private string _companyPhone;
        private string _companyFax;
        private string _companyEmail;
        private string _companyWebsite;
        private string _companyAddressStreet1;
        private string _bankName;
        private string _bankBranch;
        private string _accountHolder;
        private string _swiftCode;
        private string _branchCode;
        private string _accountNumber;
        private decimal _startupDeliveryCharge;
        private string _startupDeliveryGPSCoord;
        private string _startupDeliveryCountry;
        private string _startupDeliveryProvince;
        private string _startupDeliveryAreaCode;
        private string _startupDeliveryAreaName;
        private string _startupDeliveryAddress2;
        private string _startupDeliveryAddress1;
        private string _companyAddressStreet2;
        private string _companyAddressArea;
        private string _companyAddressProvince;
        private string _companyAddressCountry;
        private string _startupJobReference;
        private string _startupJobCodePrefix;
        private bool _startupJobCodeAutoIncrement;
        private bool _checkForUpdatesOnStartup;
        

        /// <summary>
        /// Unlike the other plain properties, this setter calls DataSettingsChanged before
        /// notifying. Toggling it therefore makes Save send the optimisation-settings notification.
        /// </summary>
        private bool _drawingScreenDisplayCutLines;
        public bool DrawingScreenDisplayCutLines
        {
            get { return _drawingScreenDisplayCutLines; }
            set { 
                if (_drawingScreenDisplayCutLines == value) return; 
                _drawingScreenDisplayCutLines = value; 
                DataSettingsChanged();
                OnPropertyChanged("DrawingScreenDisplayCutLines");
            }
        }

        /// <summary>
        /// This setter does not call DataSettingsChanged, unlike DrawingScreenDisplayCutLines, so
        /// toggling only this flag never triggers the optimisation notification in Save.
        /// </summary>
        private bool _drawingPrintDisplayCutLines;
        public bool DrawingPrintDisplayCutLines
        {
            get { return _drawingPrintDisplayCutLines; }
            set { 
                if(_drawingPrintDisplayCutLines == value) return;
                _drawingPrintDisplayCutLines = value; 
                OnPropertyChanged("DrawingPrintDisplayCutLines");
            }
        }

        /// <summary>
        /// A long holding the counter part of the default job code. SetStartupSettingsToDefauls
        /// resets it to 0, and Save copies it to ISettingsJobDefaults.Counter.
        /// </summary>
        private long _startupJobCodeCounter;
        public long StartupJobCodeCounter
        {
            get { return _startupJobCodeCounter; }
            set { 
                if (_startupJobCodeCounter == value) return; 
                _startupJobCodeCounter = value; 
                OnPropertyChanged("StartupJobCodeCounter");
            }
        }

        private string _startupJobCodeSuffix;
        public string StartupJobCodeSuffix
        {
            get { return _startupJobCodeSuffix; }
            set { 
                if (_startupJobCodeSuffix == value) return; 
                _startupJobCodeSuffix = value; 
                OnPropertyChanged("StartupJobCodeSuffix");
            }
        }

        /// <summary>
        /// Each startup client property below mirrors one ISettingsJobClient value. It is loaded in
        /// SetProperties, written back in Save, and stays silent when the same value is assigned
        /// again.
        /// </summary>
        private string _startupClientName;
        public string StartupClientName
        {
            get { return _startupClientName; }
            set { 
                if (_startupClientName == value) return; 
                _startupClientName = value; 
                OnPropertyChanged("StartupClientName");
            }
        }

        private string _startupClientVatNumber;
        public string StartupClientVatNumber
        {
            get { return _startupClientVatNumber; }
            set { 
                if (_startupClientVatNumber == value) return; 
                _startupClientVatNumber = value; 
                OnPropertyChanged("StartupClientVatNumber");
            }
        }

        private string _startupClientAddress;
        public string StartupClientAddress
        {
            get { return _startupClientAddress; }
            set { 
                if (_startupClientAddress == value) return; 
                _startupClientAddress = value; 
                OnPropertyChanged("StartupClientAddress");
            }
        }

        private string _startupClientCell;
        public string StartupClientCell
        {
            get { return _startupClientCell; }
            set { 
                if (_startupClientCell == value) return; 
                _startupClientCell = value; 
                OnPropertyChanged("StartupClientCell");
            }
        }

        private string _startupClientPhone;
        public string StartupClientPhone
        {
            get { return _startupClientPhone; }
            set { 
                if (_startupClientPhone == value) return; 
                _startupClientPhone = value; 
                OnPropertyChanged("StartupClientPhone");
            }
        }

        private string _startupClientFax;
        public string StartupClientFax
        {
            get { return _startupClientFax; }
            set { 
                if (_startupClientFax == value) return; 
                _startupClientFax = value; 
                OnPropertyChanged("StartupClientFax");
            }
        }

        private string _startupClientEmail;
        public string StartupClientEmail
        {
            get { return _startupClientEmail; }
            set { 
                if (_startupClientEmail == value) return; 
                _startupClientEmail = value; 
                OnPropertyChanged("StartupClientEmail");
            }
        }

        /// <summary>
        /// Only a real change calls DataSettingsChanged. SetProperties can still set the flag
        /// during construction, for example when the store says true and the field starts false,
        /// which is why both constructors clear _dataSettingsChanged afterwards.
        /// </summary>
        private bool _dataSettingsServer;
        public bool DataSettingsServer
        {
            get { return _dataSettingsServer; }
            set { 
                if(_dataSettingsServer == value) return;
                _dataSettingsServer = value;
                DataSettingsChanged();
                OnPropertyChanged("DataSettingsServer");
            }
        }

        /// <summary>
        /// Has no backing field, so it is rebuilt on every read. NewCompanyLogoPath's setter raises
        /// this property's change so that bindings read it again.
        /// </summary>
        public BitmapSource CompanyLogo
        {
            get
            {
                // A removal wins and yields an empty BitmapImage, then a new pick loads the file
                // at NewCompanyLogoPath, and otherwise the stored image comes from the repository.
                // For example, after ClearImage the preview is empty even though the repository
                // still holds the old logo until Save.
                return companyLogoRemoved ? new BitmapImage() : 
                    newCompanyImageSelected ? new BitmapImage(new Uri(NewCompanyLogoPath)) : _imageRepository.GetImage(CompanyLogoName);
            }
        }

        /// <summary>
        /// The factory creates this at the end of the first constructor. Save runs its
        /// SelectCommand and SetAllTabsToDefaults runs its ResetTaxSettingsCommand, so both rely on
        /// construction having completed.
        /// </summary>
        public TaxSettingsSelectorViewModel TaxSettingsViewModel { get; set; }

        /// <summary>
        /// SetDefaults switches on these tab positions. The tab-taking constructor sets
        /// TabSelectedIndex by casting an OptionsTab, so that enum's numeric values must match
        /// these numbers. There is no constant for 7, so restoring defaults on that tab, or on any
        /// other unlisted index, shows the no-defaults message.
        /// </summary>
        private const int TABINDEX_USER = 0;
        private const int TABINDEX_COMPANY = 1;
        private const int TABINDEX_LAYOUT = 2;
        private const int TABINDEX_BANKING = 3;
        private const int TABINDEX_STARTUPSETTINGS = 4;
        private const int TABINDEX_STARTUPCLIENT = 5;
        private const int TABINDEX_STARTUPDELIVERY = 6;
        private const int TABINDEX_MAXCUTPRO = 8;

        /// <summary>
        /// CompanyLogo reads, SaveCompanyImage writes and ClearOldCompanyImage deletes under this
        /// one key. The key must stay the same for a previously stored logo to be found again.
        /// </summary>
        private const string CompanyLogoName = "CompanyLogo";

        private string _newCompanyLogoPath;
        /// <summary>
        /// There is no equality guard, so every assignment raises both this property and
        /// CompanyLogo, which refreshes the preview. Callers set the two flags before assigning the
        /// path because the CompanyLogo getter reads them during that notification.
        /// </summary>
        public string NewCompanyLogoPath
        {
            get { return _newCompanyLogoPath; }
            set { _newCompanyLogoPath = value; OnPropertyChanged("NewCompanyLogoPath"); OnPropertyChanged("CompanyLogo"); }
        }



        /// <summary>
        /// The first constructor creates all of these commands. Their can-execute delegates always
        /// return true, so every bound control stays enabled.
        /// </summary>
        public DelegateCommand<object> SelectImageCommand
        {
            get; private set;
        }

        public DelegateCommand<object> SaveCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> BrowseDataPathCommand
        {
            get; private set;
        }

        public DelegateCommand<object> OpenFolderLocationCommand
        {
            get; private set;
        }

        public DelegateCommand<object> CancelCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> RestoreDefaultsCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> RefreshMaterialsCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> RestoreAllDefaultTabsCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> BrowseToProVersionCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> ClearImageCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Records the feature use, then opens the configured link only if UrlValidator accepts it.
        /// On .NET Framework a ProcessStartInfo uses the shell by default, so the URI goes to the
        /// system's handler for it. A rejected link does nothing and shows no message.
        /// </summary>
        private void BrowseToProVersion(object obj)
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.LINK_TO_LORLALIA_PRO_OPTIONS_TRIGGERED);

            if (UrlValidator.IsValidUrl(_lorlaLiaEnvironment.LinkToLorlaLiaProUri))
                Process.Start(new ProcessStartInfo(_lorlaLiaEnvironment.LinkToLorlaLiaProUri));
        }

        /// <summary>
        /// Copies every stored setting into its property. It runs before the constructor clears
        /// _dataSettingsChanged, because the DataSettingsServer, DataLocation and screen cut-line
        /// setters here can set that flag when stored values differ from the fields' initial values.
        /// </summary>
        private void SetProperties()
        {
            DataSettingsServer = _settingsMiscWrapper.DataSettingsServer;
            // Shows the version that the last Save stamped into the store, not the version that is
            // running now.
            Version = _settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast;

            UserTitle = _settingsUser.UserTitle;
            UserEmailAddress = _settingsUser.UserEmailAddress;
            UserName = _settingsUser.UserName;

            CompanyName = _settingsCompany.CompanyName;
            CompanyRegNumber = _settingsCompany.CompanyRegNumber;
            CompanyPhone = _settingsCompany.CompanyPhone;
            CompanyFax = _settingsCompany.CompanyFax;
            CompanyEmail = _settingsCompany.CompanyEmail;
            CompanyWebsite = _settingsCompany.CompanyWebsite;

            CompanyAddressStreet1 = _settingsCompany.CompanyAddressStreet1;
            CompanyAddressStreet2 = _settingsCompany.CompanyAddressStreet2;
            CompanyAddressArea = _settingsCompany.CompanyAddressArea;
            CompanyAddressProvince = _settingsCompany.CompanyAddressProvince;
            CompanyAddressCountry = _settingsCompany.CompanyAddressCountry;

            // Banking
            BankName = _settingsCompany.CompanyBankName;
            BankBranch = _settingsCompany.CompanyBankBranch;
            AccountHolder = _settingsCompany.CompanyBankAccountHolder;
            AccountNumber = _settingsCompany.CompanyBankAccountNumber;
            BranchCode = _settingsCompany.CompanyBankBranchCode;
            SwiftCode = _settingsCompany.CompanyBankSwiftCode;

            StartupJobCodeCounter = _settingsJobDefaults.Counter;
            StartupJobCodePrefix = _settingsJobDefaults.Prefix;
            StartupJobCodeAutoIncrement = _settingsJobDefaults.AutoIncrement;
            StartupJobCodeSuffix = _settingsJobDefaults.Suffix;
            StartupJobReference = _settingsJobDefaults.StartupJobReference;

            StartupClientName = _settingsJobClient.StartupClientName;
            StartupClientVatNumber = _settingsJobClient.StartupClientVatNumber;
            StartupClientAddress = _settingsJobClient.StartupClientAddress;
            StartupClientCell = _settingsJobClient.StartupClientCell;
            StartupClientPhone = _settingsJobClient.StartupClientPhone;
            StartupClientFax = _settingsJobClient.StartupClientFax;
            StartupClientEmail = _settingsJobClient.StartupClientEmail;

            StartupDeliveryAddress1 = _settingsDelivery.StartupDeliveryAddress1;
            StartupDeliveryAddress2 = _settingsDelivery.StartupDeliveryAddress2;
            StartupDeliveryAreaCode = _settingsDelivery.StartupDeliveryAreaCode;
            StartupDeliveryAreaName = _settingsDelivery.StartupDeliveryAreaName;
            StartupDeliveryProvince = _settingsDelivery.StartupDeliveryProvince;
            StartupDeliveryCountry = _settingsDelivery.StartupDeliveryCountry;
            StartupDeliveryGPSCoord = _settingsDelivery.StartupDeliveryGPSCoord;
            StartupDeliveryCharge = _settingsDelivery.StartupDeliveryCharge;

            // DataLocation's setter can mark data settings as changed here; the constructor clears
            // that flag afterwards.
            DataLocation = _settingsMiscWrapper.DataLocation;
            CheckForUpdatesOnStartup = _settingsMiscWrapper.CheckForUpdatesOnStartup;
            DrawingScreenDisplayCutLines = _settingsOptimizationRender.DrawingScreenDisplayCutLines;
            DrawingPrintDisplayCutLines = _settingsOptimizationRender.DrawingPrintDisplayCutLines;
        }

        /// <summary>
        /// A decimal delivery charge, reset to 0 by SetStartupDeliveryToDefaults. Like the other
        /// startup delivery properties, it notifies only on a real change and reaches
        /// ISettingsDelivery only through Save.
        /// </summary>
        public decimal StartupDeliveryCharge
        {
            get { return _startupDeliveryCharge; }
            set { 
                if(_startupDeliveryCharge == value) return;
                _startupDeliveryCharge = value; 
                OnPropertyChanged("StartupDeliveryCharge");
            }
        }

        public string StartupDeliveryGPSCoord
        {
            get { return _startupDeliveryGPSCoord; }
            set { 
                if (_startupDeliveryGPSCoord == value) return; 
                _startupDeliveryGPSCoord = value; 
                OnPropertyChanged("StartupDeliveryGPSCoord");
            }
        }

        public string StartupDeliveryCountry
        {
            get { return _startupDeliveryCountry; }
            set { 
                if(_startupDeliveryCountry == value) return;
                _startupDeliveryCountry = value; 
                OnPropertyChanged("StartupDeliveryCountry");
            }
        }

        /// <summary>
        /// Read from the environment on every get; there is no setter and no change notification.
        /// </summary>
        public bool IsProVersion
        {
            get { return _lorlaLiaEnvironment.IsBusinessEditionActive; }
        }

        public string StartupDeliveryProvince
        {
            get { return _startupDeliveryProvince; }
            set { 
                if(_startupDeliveryProvince == value) return;
                _startupDeliveryProvince = value;
                OnPropertyChanged("StartupDeliveryProvince");
            }
        }
        public string StartupDeliveryAreaCode
        {
            get { return _startupDeliveryAreaCode; }
            set { 
                if(_startupDeliveryAreaCode == value) return;
                _startupDeliveryAreaCode = value;
                OnPropertyChanged("StartupDeliveryAreaCode");
            }
        }

        public string StartupDeliveryAreaName
        {
            get { return _startupDeliveryAreaName; }
            set { 
                if(_startupDeliveryAreaName == value) return;
                _startupDeliveryAreaName = value;
                OnPropertyChanged("StartupDeliveryAreaName");
            }
        }

        public string StartupDeliveryAddress2
        {
            get { return _startupDeliveryAddress2; }
            set { 
                if (_startupDeliveryAddress2 == value) return; 
                _startupDeliveryAddress2 = value; 
                OnPropertyChanged("StartupDeliveryAddress2");
            }
        }

        public string StartupDeliveryAddress1
        {
            get { return _startupDeliveryAddress1; }
            set { 
                if(_startupDeliveryAddress1 == value) return;
                _startupDeliveryAddress1 = value; 
                OnPropertyChanged("StartupDeliveryAddress1");
            }
        }

        /// <summary>
        /// Index of the open tab. SetDefaults reads it to decide which single group to reset.
        /// </summary>
        public int TabSelectedIndex
        {
            get { return _tabSelectedIndex; }
            set { 
                if(value == _tabSelectedIndex) return;
                _tabSelectedIndex = value; 
                OnPropertyChanged("TabSelectedIndex");
            }
        }

        public string UserTitle
        {
            get { return _userTitle; }
            set { if(value == _userTitle) return;
                _userTitle = value; 
                OnPropertyChanged("UserTitle");
            }
        }

        public string UserEmailAddress
        {
            get { return _userEmailAddress;}
            set { 
                if(value == _userEmailAddress) return;
                _userEmailAddress = value; 
                OnPropertyChanged("UserEmailAddress");
            }
        }

        public string UserName
        {
            get { return _userName; }
            set { if(value == _userName) return;
                _userName = value; 
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Loaded from the store's last-saved version. Save writes the running entry assembly's
        /// version to the store but leaves this property as it was.
        /// </summary>
        public string Version
        {
            get { return _version;}
            set { 
                if(value == _version) return;
                _version = value; 
                OnPropertyChanged("Version");
            }
        }

        public string CompanyName
        {
            get { return _companyName;}
            set { 
                if(value == _companyName) return;
                _companyName = value; 
                OnPropertyChanged("CompanyName");
            }
        }

        public string CompanyRegNumber
        {
            get { return _companyRegNumber; }
            set { 
                if(value == _companyRegNumber) return;
                _companyRegNumber = value; 
                OnPropertyChanged("CompanyRegNumber");
            }
        }

        public string CompanyPhone
        {
            get { return _companyPhone; }
            set { if(value == _companyPhone) return;
                _companyPhone = value; OnPropertyChanged("CompanyPhone");
            }
        }

        public string CompanyFax
        {
            get { return _companyFax; }
            set { 
                if(value == _companyFax) return;
                _companyFax = value; 
                OnPropertyChanged("CompanyFax");
            }
        }

        public string CompanyEmail
        {
            get { return _companyEmail; }
            set { 
                if(value == _companyEmail) return;
                _companyEmail = value; OnPropertyChanged("CompanyEmail");
            }
        }

        public string CompanyWebsite
        {
            get { return _companyWebsite; }
            set { 
                if(value == _companyWebsite) return;
                _companyWebsite = value; OnPropertyChanged("CompanyWebsite");
            }
        }

        public string CompanyAddressStreet1
        {
            get { return _companyAddressStreet1; }
            set { 
                if(value == _companyAddressStreet1) return;
                _companyAddressStreet1 = value; OnPropertyChanged("CompanyAddressStreet1");
            }
        }

        public string BankName
        {
            get { return _bankName; }
            set { 
                if(value == _bankName) return;
                _bankName = value; OnPropertyChanged("BankName");}
        }

        public string BankBranch
        {
            get { return _bankBranch; }
            set { 
                if(value == _bankBranch) return;
                _bankBranch = value; 
                OnPropertyChanged("BankBranch");
            }
        }

        public string AccountHolder
        {
            get { return _accountHolder; }
            set { 
                if(value == _accountHolder) return;
                _accountHolder = value; 
                OnPropertyChanged("AccountHolder");
            }
        }

        public string SwiftCode
        {
            get { return _swiftCode; }
            set { 
                if(value == _swiftCode) return;
                _swiftCode = value; 
                OnPropertyChanged("SwiftCode");
            }
        }

        public string BranchCode
        {
            get { return _branchCode; }
            set { 
                if(value == _branchCode) return;
                _branchCode = value; 
                OnPropertyChanged("BranchCode");
            }
        }

        public string AccountNumber
        {
            get { return _accountNumber; }
            set { 
                if(value == _accountNumber) return;
                _accountNumber = value; 
                OnPropertyChanged("AccountNumber");
            }
        }

        public string CompanyAddressStreet2
        {
            get { return _companyAddressStreet2; }
            set { if(value == _companyAddressStreet2) return;
                _companyAddressStreet2 = value; 
                OnPropertyChanged("CompanyAddressStreet2");
            }
        }

        public string CompanyAddressArea
        {
            get { return _companyAddressArea; }
            set {if(value == _companyAddressArea) return; 
                _companyAddressArea = value; 
                OnPropertyChanged("CompanyAddressArea");
            }
        }

        public string CompanyAddressProvince
        {
            get { return _companyAddressProvince; }
            set { 
                if(value == _companyAddressProvince) return;
                _companyAddressProvince = value; 
                OnPropertyChanged("CompanyAddressProvince");
            }
        }

        public string CompanyAddressCountry
        {
            get { return _companyAddressCountry; }
            set { 
                if(value == _companyAddressCountry) return;
                _companyAddressCountry = value; 
                OnPropertyChanged("CompanyAddressCountry");
            }
        }

        public string StartupJobReference
        {
            get { return _startupJobReference; }
            set { if(value == _startupJobReference) return;
                _startupJobReference = value; 
                OnPropertyChanged("StartupJobReference");
            }
        }

        public string StartupJobCodePrefix
        {
            get { return _startupJobCodePrefix; }
            set { 
                if(value == _startupJobCodePrefix) return;
                _startupJobCodePrefix = value; 
                OnPropertyChanged("StartupJobCodePrefix");
            }
        }

        /// <summary>
        /// Always the environment's local application data path, whatever DataLocation holds.
        /// OpenFolderLocation opens this path, not the chosen data location.
        /// </summary>
        public string DataLocationLocal
        {
            get { return _lorlaLiaEnvironment.DefaultApplicationDataPath; }
        }

        /// <summary>
        /// Holds the user's pending data folder until Save writes it to
        /// _settingsMiscWrapper.DataLocation.
        /// </summary>
        private string _newDataLocation;
        /// <summary>
        /// A changed location marks data settings as changed, so Save sends the optimisation
        /// notification. For example, picking a new folder in BrowseDataPath sets the flag, while
        /// picking the folder already shown hits the equality check and leaves the flag false.
        /// </summary>
        public string DataLocation
        {
            get { return _newDataLocation; }
            set {
                if(value == _newDataLocation) return;
                _newDataLocation = value;
                DataSettingsChanged();
                OnPropertyChanged("DataLocation");
            }
        }

        public bool StartupJobCodeAutoIncrement
        {
            get { return _startupJobCodeAutoIncrement; }
            set { 
                if(value == _startupJobCodeAutoIncrement) return;
                _startupJobCodeAutoIncrement = value; 
                OnPropertyChanged("StartupJobCodeAutoIncrement");
            }
        }

        public bool CheckForUpdatesOnStartup
        {
            get { return _checkForUpdatesOnStartup; }
            set { 
                if(value == _checkForUpdatesOnStartup) return;
                _checkForUpdatesOnStartup = value; 
                OnPropertyChanged("CheckForUpdatesOnStartup");
            }
        }

        /// <summary>
        /// Stores the dependencies, builds the commands, loads the properties from the stores, then
        /// clears the change flag that loading may have set and creates the tax selector. It leaves
        /// _analyticsTracker and _promptDialog unassigned; only the tab-taking constructor below
        /// sets them.
        /// </summary>
        public OptionsViewModel(
            ISettingsMiscWrapper settingsMiscWrapper,
            IEventAggregator eventAggregator,
            ISettingsRepositoryWriter settingsRepositoryWriter,
            IMaterials<ISheetMaterial> sheetMaterials,
            INotificationDialog notificationDialog,
            ISheetMaterialRepository sheetMaterialRepository,
            ISettingsJobDefaults settingsJobDefaults,
            ISettingsJobClient settingsJobClient,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            TaxSettingsSelectorFactory taxSettingsSelectorViewModel,
            ISettingsCompany settingsCompany,
            ISettingsDelivery settingsDelivery,
            ISettingsUser settingsUser,
            ISettingsOptimizationRender settingsOptimizationRender,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            IImageRepository imageRepository)
        {
            _imageValidator = imageValidator;
            _imageOpenDialogFactory = imageOpenDialogFactory;
            _settingsMiscWrapper = settingsMiscWrapper;
            _settingsJobDefaults = settingsJobDefaults;

            _eventAggregator = eventAggregator;
            _settingsRepositoryWriter = settingsRepositoryWriter;
            _sheetMaterials = sheetMaterials;
            _notificationDialog = notificationDialog;
            _sheetMaterialRepository = sheetMaterialRepository;
            _settingsJobClient = settingsJobClient;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _taxSettingsSelectorViewModelFactory = taxSettingsSelectorViewModel;

            _settingsCompany = settingsCompany;
            _settingsDelivery = settingsDelivery;
            _settingsUser = settingsUser;
            _settingsOptimizationRender = settingsOptimizationRender;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _imageRepository = imageRepository;

            SaveCommand = new DelegateCommand<object>(Save, CanSave);
            BrowseDataPathCommand = new DelegateCommand<object>(BrowseDataPath, CanBrowseDataPath);
            OpenFolderLocationCommand = new DelegateCommand<object>(OpenFolderLocation, CanOpenFolderLocation);
            CancelCommand = new DelegateCommand<object>(Cancel, CanCancel);
            RefreshMaterialsCommand = new DelegateCommand<object>(RefreshMaterials, CanSave);
            RestoreDefaultsCommand = new DelegateCommand<object>(RestoreDefaults, CanRestoreDefaults);
            RestoreAllDefaultTabsCommand = new DelegateCommand<object>(RestoreAllDefaultTabs, CanRestoreAllDefaultTabs); ;
            BrowseToProVersionCommand = new DelegateCommand<object>(BrowseToProVersion, obj => true);
            SelectImageCommand = new DelegateCommand<object>(SelectImage, (obj) => true);
            ClearImageCommand = new DelegateCommand<object>(ClearImage, (obj) => true);

            // This must run before the next line clears the flag. In the opposite order, values
            // loaded from the store would count as user edits and make the first Save send the
            // optimisation notification.
            SetProperties();

            _dataSettingsChanged = false;
            TaxSettingsViewModel = _taxSettingsSelectorViewModelFactory.Create();
        }

        /// <summary>
        /// Runs the first constructor, then adds the analytics tracker and prompt dialog and opens
        /// on the requested tab. Setting TabSelectedIndex does not touch _dataSettingsChanged, so
        /// the flag is still false when the dialog appears.
        /// </summary>
        public OptionsViewModel(
            OptionsTab tabSelectedIndex,
            ISettingsMiscWrapper settingsMiscWrapper,
            IEventAggregator eventAggregator,
            ISettingsRepositoryWriter settingsRepositoryWriter,
            IMaterials<ISheetMaterial> sheetMaterials,
            INotificationDialog notificationDialog,
            ISheetMaterialRepository sheetMaterialRepository,
            ISettingsJobDefaults settingsJobDefaults,
            ISettingsJobClient settingsJobClient,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            TaxSettingsSelectorFactory taxSettingsSelectorViewModel,
            ISettingsCompany settingsCompany,
            ISettingsDelivery settingsDelivery,
            ISettingsUser settingsUser,
            ISettingsOptimizationRender settingsOptimizationRender,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILorlaLiaAnalytics lorlaLiaAnalytics,
            IPromptDialog promptDialog,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            IImageRepository imageRepository)
            :
            this(
                settingsMiscWrapper, 
                eventAggregator, 
                settingsRepositoryWriter,
                sheetMaterials, 
                notificationDialog,
                sheetMaterialRepository,
                settingsJobDefaults, 
                settingsJobClient,
                optimizationSettingsChangedNotification,
                taxSettingsSelectorViewModel,
                settingsCompany,
                settingsDelivery,
                settingsUser,
                settingsOptimizationRender,
                lorlaLiaEnvironment, 
                imageOpenDialogFactory, 
                imageValidator, 
                imageRepository)
        {
            _promptDialog = promptDialog;
            _analyticsTracker = lorlaLiaAnalytics;
            _sheetMaterials = sheetMaterials;
            _dataSettingsChanged = false;
            // The number produced by this cast is what SetDefaults compares against the TABINDEX
            // constants.
            TabSelectedIndex = (int)tabSelectedIndex;
        }
            

        /// <summary>
        /// Opens the image picker in the current working directory and passes ImageSelected as its
        /// callback. The pending logo state changes only if a path comes back and passes
        /// validation.
        /// </summary>
        private void SelectImage(object obj)
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.COMPANY_LOGO_IMAGECHOOSE);
            _imageOpenDialogFactory.OpenImage(_lorlaLiaEnvironment.CurrentWorkingDirectoryPath, "", ImageSelected);
        }

        /// <summary>
        /// Marks the logo for deletion on Save and hides it now. The stored logo stays in the
        /// repository until Save runs, and Cancel leaves it in place.
        /// </summary>
        private void ClearImage(object obj)
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.COMPANY_LOGO_IMAGECLEAR);

            // The flags are set before NewCompanyLogoPath, so the CompanyLogo change raised by its
            // setter already sees companyLogoRemoved and shows an empty image.
            newCompanyImageSelected = false;
            companyLogoRemoved = true;
            NewCompanyLogoPath = string.Empty;
            OnPropertyChanged("NewCompanyLogoPath");
        }

        /// <summary>
        /// Callback from the image picker with the chosen file path.
        /// </summary>
        private void ImageSelected(string path)
        {
            // If the validator rejects the path, the flags and path are left as they were, so the
            // earlier logo choice still holds.
            if (!_imageValidator.NotifyValidImage(path)) return;
            
            // As in ClearImage, the flags change before the path so the preview raised by
            // NewCompanyLogoPath loads the new file rather than the stored one.
            newCompanyImageSelected = true;
            companyLogoRemoved = false;
            NewCompanyLogoPath = path;
            OnPropertyChanged("NewCompanyLogoPath");
        }

        /// <summary>
        /// Commits the dialog in this order: logo, the conditional optimisation notification, every
        /// property back to its store, tax selection, one repository write, a materials reload, the
        /// change event, then a close request.
        /// </summary>
        private void Save(object obj)
        {

            // At most one of these two acts, because the pending logo flags are never both true. A
            // failed logo write shows an error but does not stop the rest of the save.
            SaveCompanyImage();
            ClearOldCompanyImage();

            // Only edits made after construction set this flag: a new data location, the
            // data-server switch or the screen cut-line switch.
            if (_dataSettingsChanged)
            {
                _optimizationSettingsChangedNotification.Notify();
            }

            // Version.ToString() joins all four version parts with dots. The dialog's Version
            // property is not updated from this value.
            _settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast = Assembly.GetEntryAssembly().GetName().Version.ToString();
            _settingsUser.UserTitle = UserTitle;
            _settingsUser.UserEmailAddress = UserEmailAddress;
            _settingsUser.UserName = UserName;

            _settingsCompany.CompanyName = CompanyName;
            _settingsCompany.CompanyRegNumber = CompanyRegNumber;
            _settingsCompany.CompanyPhone = CompanyPhone;
            _settingsCompany.CompanyFax = CompanyFax;
            _settingsCompany.CompanyEmail = CompanyEmail;
            _settingsCompany.CompanyWebsite = CompanyWebsite;

            _settingsCompany.CompanyAddressStreet1 = CompanyAddressStreet1;
            _settingsCompany.CompanyAddressStreet2 = CompanyAddressStreet2;
            _settingsCompany.CompanyAddressArea = CompanyAddressArea;
            _settingsCompany.CompanyAddressProvince = CompanyAddressProvince;
            _settingsCompany.CompanyAddressCountry = CompanyAddressCountry;

            // Banking
            _settingsCompany.CompanyBankName = BankName;
            _settingsCompany.CompanyBankBranch = BankBranch;
            _settingsCompany.CompanyBankAccountHolder = AccountHolder;
            _settingsCompany.CompanyBankAccountNumber = AccountNumber;
            _settingsCompany.CompanyBankBranchCode = BranchCode;
            _settingsCompany.CompanyBankSwiftCode = SwiftCode;

            // Jobs default settings
            _settingsJobDefaults.Counter = StartupJobCodeCounter;
            _settingsJobDefaults.Prefix = StartupJobCodePrefix;
            _settingsJobDefaults.AutoIncrement = StartupJobCodeAutoIncrement;
            _settingsJobDefaults.Suffix = StartupJobCodeSuffix;
            _settingsJobDefaults.StartupJobReference = StartupJobReference;

            // Client Details
            _settingsJobClient.StartupClientName = StartupClientName;
            _settingsJobClient.StartupClientVatNumber = StartupClientVatNumber;
            _settingsJobClient.StartupClientAddress = StartupClientAddress;
            _settingsJobClient.StartupClientCell = StartupClientCell;
            _settingsJobClient.StartupClientPhone = StartupClientPhone;
            _settingsJobClient.StartupClientFax = StartupClientFax;
            _settingsJobClient.StartupClientEmail = StartupClientEmail;

            //Delivery Details
            _settingsDelivery.StartupDeliveryAddress1 = StartupDeliveryAddress1;
            _settingsDelivery.StartupDeliveryAddress2 = StartupDeliveryAddress2;
            _settingsDelivery.StartupDeliveryAreaCode = StartupDeliveryAreaCode;
            _settingsDelivery.StartupDeliveryAreaName = StartupDeliveryAreaName;
            _settingsDelivery.StartupDeliveryProvince = StartupDeliveryProvince;
            _settingsDelivery.StartupDeliveryCountry = StartupDeliveryCountry;
            _settingsDelivery.StartupDeliveryGPSCoord = StartupDeliveryGPSCoord;
            _settingsDelivery.StartupDeliveryCharge = StartupDeliveryCharge;

            _settingsMiscWrapper.DataSettingsServer = DataSettingsServer;
            _settingsMiscWrapper.CheckForUpdatesOnStartup = CheckForUpdatesOnStartup;
            _settingsMiscWrapper.DataLocation = DataLocation;
            _settingsOptimizationRender.DrawingScreenDisplayCutLines = DrawingScreenDisplayCutLines;
            _settingsOptimizationRender.DrawingPrintDisplayCutLines = DrawingPrintDisplayCutLines;

            // The tax selector's command runs before the repository write and the materials
            // reload.
            TaxSettingsViewModel.SelectCommand.Execute(null);
            _settingsRepositoryWriter.Save();
            // RefreshMaterials catches its own errors, so a failed load still lets the event be
            // published and the window close.
            RefreshMaterials(null);

            // Published with true on every save, whether or not data settings changed. Only the
            // earlier Notify call depends on the flag.
            _eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Publish(true);
            // Setting CloseWindow is how both Save and Cancel end the dialog.
            CloseWindow = true;
        }

        private void ClearOldCompanyImage()
        {
            // True after ClearImage or a layout default restore; otherwise the stored logo is left
            // alone.
            if(companyLogoRemoved)
                _imageRepository.DeleteImage(CompanyLogoName);
        }

        /// <summary>
        /// Copies the picked file into the repository under CompanyLogoName, and only when a new
        /// image was picked and validated.
        /// </summary>
        private void SaveCompanyImage()
        {
            if (!newCompanyImageSelected) return;

            try
            {
                _imageRepository.SetImage(CompanyLogoName, NewCompanyLogoPath);
            }
            catch (Exception ex)
            {
                // The context string is the runtime type name and this method's name, such as
                // "OptionsViewModel::SaveCompanyImage". The user then sees the resource message, a
                // separator and the exception text.
                _analyticsTracker.TrackException(ex, GetType().Name + "::" + MethodBase.GetCurrentMethod().Name);
                _notificationDialog.ShowError(Resources.ThereWasAnErrorCommitingAnImageToTheRepository + Resources.Separator + ex.Message, Resources.ImageError );
            }
        }

        /// <summary>
        /// Every can-execute handler returns true. Save's handler also serves
        /// RefreshMaterialsCommand.
        /// </summary>
        private static bool CanSave(object obj)
        {
            return true;
        }

        private static bool CanBrowseDataPath(object obj)
        {
            return true;
        }

        private bool CanOpenFolderLocation(object obj)
        {
            return true;
        }

        private static bool CanCancel(object obj)
        {
            return true;
        }

        /// <summary>
        /// Lets the user choose a new data folder through a Windows Forms folder dialog.
        /// </summary>
        private void BrowseDataPath(object obj)
        {
            // Build the Dialog
            var fbd = new FolderBrowserDialog();
            // Only a Cancel result returns early. Any other result assigns SelectedPath through
            // DataLocation, which marks data settings as changed when the path differs.
            if (fbd.ShowDialog() == DialogResult.Cancel)
            {
                return; // User did not pick
            }
            DataLocation = fbd.SelectedPath;
        }

        /// <summary>
        /// Opens Explorer on the local application data path. If that folder does not exist, the
        /// command does nothing and shows no message.
        /// </summary>
        private void OpenFolderLocation(object obj)
        {
            if (!Directory.Exists(DataLocationLocal)) return;

            Process.Start("explorer.exe", DataLocationLocal);
        }

        /// <summary>
        /// Loads sheet materials into the shared _sheetMaterials collection. Errors are caught,
        /// tracked with a context such as "OptionsViewModel::RefreshMaterials", and shown, so
        /// neither this command nor Save throws from here.
        /// </summary>
        private void RefreshMaterials(object obj)
        {
            try
            {
                _sheetMaterialRepository.LoadMaterials(_sheetMaterials);
            }
            catch (Exception e)
            {
                _analyticsTracker.TrackException(e, GetType().Name + "::" + MethodBase.GetCurrentMethod().Name);
                _notificationDialog.ShowError(Resources.ErrorLoadingSheets + " : " + e.Message, Resources.ErrorLoading);
            }
        }

        /// <summary>
        /// Nothing has been committed before Save, so closing here discards every edit, logo choice
        /// and default restore made in the dialog.
        /// </summary>
        private void Cancel(object obj)
        {
            CloseWindow = true;
        }

        /// <summary>
        /// SetDefaults is handed to the yes/no prompt as its callback, so the reset happens only
        /// through that prompt.
        /// </summary>
        private void RestoreDefaults(object obj)
        {
            _promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreDefaultValues, Resources.RestoreDefaults, SetDefaults);
        }

        /// <summary>
        /// Resets only the group for the open tab. For example, with TabSelectedIndex 3 the banking
        /// fields are cleared, and with 7 the user sees the no-defaults message. The reset values
        /// stay in the view model until Save.
        /// </summary>
        private void SetDefaults()
        {
            switch (TabSelectedIndex)
            {
                case TABINDEX_USER:
                    SetUserSettingsToDefaults();
                    break;
                case TABINDEX_COMPANY:
                    SetCompanySettingsToDefaults();
                    break;
                case TABINDEX_LAYOUT:
                    SetLayoutSettingsToDefaults();
                    break;
                case TABINDEX_BANKING:
                    SetBankingDetailsToDefaults();
                    break;
                case TABINDEX_STARTUPSETTINGS:
                    SetStartupSettingsToDefauls();
                    break;
                case TABINDEX_STARTUPCLIENT:
                    SetStartupClientToDefaults();
                    break;
                case TABINDEX_STARTUPDELIVERY:
                    SetStartupDeliveryToDefaults();
                    break;
                // Index 8 maps to the data settings group: update check, data location and
                // data-server switch.
                case TABINDEX_MAXCUTPRO:
                    SetStartupDataSettingsToDefaults();
                    break;
                default:
                    _notificationDialog.ShowInformation(Resources.ThereAreNoDefaultsForThisTab);
                    break;
            }
        }

        private bool CanRestoreDefaults(object obj)
        {
            return true;
        }

        /// <summary>
        /// Records the all-tabs feature, then asks once for confirmation before every group is
        /// reset.
        /// </summary>
        private void RestoreAllDefaultTabs(object obj)
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_ALLTABS);
            _promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreAllTheTabsToTheDefaultValues, Resources.RestoreDefaults, SetAllTabsToDefaults);
        }

        /// <summary>
        /// Each helper also records its own analytics feature, so one confirmed restore tracks the
        /// all-tabs feature plus one feature per group. Unlike the single-tab restore, this also
        /// resets tax settings through the tax selector.
        /// </summary>
        private void SetAllTabsToDefaults()
        {
            SetUserSettingsToDefaults();
            SetCompanySettingsToDefaults();
            SetLayoutSettingsToDefaults();
            SetBankingDetailsToDefaults();
            SetStartupSettingsToDefauls();
            SetStartupClientToDefaults();
            SetStartupDeliveryToDefaults();
            TaxSettingsViewModel.ResetTaxSettingsCommand.Execute(null);
            SetStartupDataSettingsToDefaults();
        }

        private bool CanRestoreAllDefaultTabs(object obj)
        {
            return true;
        }

        /// <summary>
        /// User defaults come from resource strings rather than empty values; they reach the user
        /// settings store only on Save.
        /// </summary>
        private void SetUserSettingsToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_USER);
            UserName = Resources.YourName;
            UserEmailAddress = Resources.YourEmailAddress;
            UserTitle = Resources.YourTitle;
        }

        /// <summary>
        /// Company text defaults also come from resource strings. The company logo is not reset
        /// here; SetLayoutSettingsToDefaults handles it.
        /// </summary>
        private void SetCompanySettingsToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_COMPANY);
            CompanyName = Resources.YourCompany;
            CompanyRegNumber = Resources.YourCompanyRegNumber;
            CompanyPhone = Resources.YourCompanyPhone;
            CompanyFax = Resources.YourCompanyFax;
            CompanyEmail = Resources.YourCompanyEmail;
            CompanyWebsite = Resources.YourCompanyWebsite;

            CompanyAddressStreet1 = Resources.YourCompanyAddress1;
            CompanyAddressStreet2 = Resources.YourCompanyAddress2;
            CompanyAddressArea = Resources.YourCompanyArea;
            CompanyAddressProvince = Resources.YourCompanyProvince;
            CompanyAddressCountry = Resources.YourCompanyCountry;
        }

        /// <summary>
        /// The layout default is no company logo, the same state ClearImage sets, so the next Save
        /// deletes the stored logo. The path setter raises CompanyLogo, so the preview empties at
        /// once.
        /// </summary>
        private void SetLayoutSettingsToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_LAYOUT);
            newCompanyImageSelected = false;
            companyLogoRemoved = true;
            NewCompanyLogoPath = string.Empty;
        }

        /// <summary>
        /// Banking fields become empty strings. The company settings store changes only when Save
        /// copies them back.
        /// </summary>
        private void SetBankingDetailsToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_BANKING);
            BankBranch = "";
            BankName = "";
            SwiftCode = "";
            AccountHolder = "";
            AccountNumber = "";
            BranchCode = "";
        }

        private void SetStartupClientToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_CLIENTDETAILS);
            StartupClientAddress = "";
            StartupClientCell = "";
            StartupClientEmail = "";
            StartupClientFax = "";
            StartupClientName = "";
            StartupClientPhone = "";
        }

        /// <summary>
        /// The counter returns to 0 and auto-increment is turned off, with an empty prefix, suffix
        /// and job reference.
        /// </summary>
        private void SetStartupSettingsToDefauls()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_STARTUPJOBSETTINGS);
            StartupJobCodeCounter = 0;
            StartupJobCodeAutoIncrement = false;
            StartupJobCodePrefix = "";
            StartupJobCodeSuffix = "";
            StartupJobReference = "";
        }

        /// <summary>
        /// Every delivery text field is emptied and the charge returns to 0.
        /// </summary>
        private void SetStartupDeliveryToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_DELIVERYDETAILS);
            StartupDeliveryAddress1 = "";
            StartupDeliveryAddress2 = "";
            StartupDeliveryAreaCode = "";
            StartupDeliveryAreaName = "";
            StartupDeliveryProvince = "";
            StartupDeliveryCountry = "";
            StartupDeliveryGPSCoord = "";
            StartupDeliveryCharge = 0;
        }

        /// <summary>
        /// Turns update checks on, points the data location back at the environment's application
        /// data path and turns the server off. If DataLocation or DataSettingsServer actually
        /// changes, its setter marks data settings as changed, so a later Save sends the
        /// optimisation notification.
        /// </summary>
        private void SetStartupDataSettingsToDefaults()
        {
            _analyticsTracker.TrackFeature(AnalyticsFeatures.OPTIONS_RESTOREDEFAULTS_MAXCUTPRO);
            // Data Settinsg
            CheckForUpdatesOnStartup = true;
            DataLocation = _lorlaLiaEnvironment.ApplicationDataPath;
            DataSettingsServer = false;
        }

        /// <summary>
        /// Set by the DrawingScreenDisplayCutLines, DataSettingsServer and DataLocation setters,
        /// cleared by both constructors, and read once in Save to decide whether to call Notify.
        /// </summary>
        private bool _dataSettingsChanged;
        private void DataSettingsChanged()
        {
            _dataSettingsChanged = true;
        }
    }
}
