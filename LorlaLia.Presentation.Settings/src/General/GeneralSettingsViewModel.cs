/*
 * Backs the options window by copying the stored user, company, banking, logo, job numbering,
 * default client, delivery and storage settings into bindable properties. The user edits or resets
 * these properties, and they go back into the settings objects only when Save runs. GetSettings
 * fills the properties once, at construction. Each setter raises a change notification, and the
 * data-location, settings-location and server setters also mark settingsChanged. A new or cleared
 * logo is held in two flags and a path, and the image repository is touched only on save. OnSave
 * writes and persists everything, reloads sheet materials, publishes
 * NotifyOptimizationSettingsChanged and closes; Cancel only closes.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.EventAggregation;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Services.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Presentation.Settings.General
{
    /// <summary>
    /// View model for the general options tabs. Every backing field below is a working copy of one
    /// stored setting, and OnSave is the only method that copies these values back into the
    /// settings objects.
    /// </summary>
    public class GeneralSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Settings objects that GetSettings reads from and OnSave writes to. After OnSave assigns
        /// them, settingsRepositoryWriter persists them in one call.
        /// </summary>
        private readonly ISettingsMiscWrapper settingsMiscWrapper;
        private readonly ISettingsJobDefaults settingsJobDefaults;
        private readonly IEventAggregator eventAggregator;
        private readonly ISettingsRepositoryWriter settingsRepositoryWriter;
        /// <summary>
        /// Collection that sheetMaterialRepository.LoadMaterials refills in OnRefreshMaterials.
        /// That happens on the Refresh command and again at the end of every save.
        /// </summary>
        private readonly IMaterials<ISheetMaterial> sheetMaterials;
        private readonly INotificationDialog notificationDialog;
        private readonly ISheetMaterialRepository sheetMaterialRepository;
        private readonly ISettingsJobClient settingsJobClient;
        private readonly IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification;
        private readonly ISettingsCompany settingsCompany;
        private readonly ISettingsDelivery settingsDelivery;
        private readonly ISettingsUser settingsUser;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        /// <summary>
        /// Used by both Restore commands to ask for confirmation before any value is reset. It is
        /// assigned only in the constructor that takes an OptionsTab.
        /// </summary>
        private readonly IPromptDialog promptDialog;
        private readonly ILorlaLiaFileSystem lorlaLiaFileSystem;
        private readonly ImageOpenDialogFactory imageOpenDialogFactory;
        private readonly IImageRepository imageRepository;
        private readonly IDirectoryServices directoryServices;
        private readonly IExceptionHandler exceptionHandler;
        /// <summary>
        /// Holds whether a custom settings file is used and where it is. This pair is stored apart
        /// from the other settings and is saved through settingsLocationRepositoryWriter, and only
        /// by SaveSettingsLocationSettings.
        /// </summary>
        private readonly ISettingsLocationWrapper settingsLocationWrapper;
        private readonly ISettingsLocationRepositoryWriter settingsLocationRepositoryWriter;
        private readonly IOpenDialogFactory openDialogFactory;
        private readonly ImageValidator imageValidator;
        private readonly ISettingsCompanyLogo settingsCompanyLogo;
        /// <summary>
        /// Tab indexes that OnRestoreDefaults compares with TabSelectedIndex, which the second
        /// constructor sets by casting an OptionsTab value to int. No constant has index 2.
        /// Restoring on index 2, or on any index above 8, therefore reaches the default branch,
        /// which only shows a notice.
        /// </summary>
        private const int TabGeneral = 0;
        private const int TabCompanyInformation = 1;
        private const int TabCompanyLogo = 3;
        private const int TabBankingInformation = 4;
        private const int TabJobStartup = 5;
        private const int TabJobStartupClient = 6;
        private const int TabJobStartupDelivery = 7;
        private const int TabSettings = 8;
        /// <summary>
        /// Flags for a logo change that has not been saved yet, always set together so that at most
        /// one is true. When deleteCurrentLogo is true, CompanyLogo shows an empty image and OnSave
        /// deletes the stored logo. When resetLogo is true, CompanyLogo loads NewCompanyLogoPath
        /// and OnSave copies that file into the repository. When both are false, the stored logo is
        /// shown and left untouched.
        /// </summary>
        private bool deleteCurrentLogo;
        private bool resetLogo;
        /// <summary>
        /// Backing field for TabSelectedIndex. It starts at 0, which is TabGeneral.
        /// </summary>
        private int inTabSelectedIndex;
        private string startupJobReference;
        private string startupJobCodePrefix;
        private bool startupJobCodeAutoIncrement;
        private long startupJobCodeCounter;
        private string startupJobCodeSuffix;
        private string startupClientName;
        private string startupClientVatNumber;
        private string startupClientAddress;
        private string startupClientCell;
        private string startupClientPhone;
        private string startupClientFax;
        private string startupClientEmail;
        private string inStartupDeliveryAddress1;
        private string inStartupDeliveryAddress2;
        private string inStartupDeliveryAreaName;
        private string inStartupDeliveryAreaCode;
        private string inStartupDeliveryProvince;
        private string inStartupDeliveryCountry;
        private string inStartupDeliveryGpsCoOrd;
        private decimal inStartupDeliveryCharge;
        private string inUserName;
        private string inVersion;
        private string inUserEmailAddress;
        private string inUserTitle;
        private string inCompanyName;
        private string inCompanyRegNumber;
        private string inCompanyPhone;
        private string inCompanyFax;
        private string inCompanyEmail;
        private string inCompanyWebsite;
        private string inCompanyAddressStreet1;
        private string inCompanyAddressStreet2;
        private string inCompanyAddressArea;
        private string inCompanyAddressProvince;
        private string inCompanyAddressCountry;
        private string inAccountNumber;
        private string inBankBranch;
        private string inBranchCode;
        private string inAccountHolder;
        private string inBankName;
        private string inSwiftCode;
        private string dataLocation;
        private string settingsLocation;
        private bool dataSettingsServer;
        private bool useCustomSettingsLocation;
        /// <summary>
        /// Set to true by the DataLocation, SettingsLocation and DataSettingsServer setters through
        /// SettingsChanged. No other property sets it. OnSave calls
        /// optimizationSettingsChangedNotification.Notify only when it is true.
        /// </summary>
        private bool settingsChanged = false;
        private string newCompanyLogoPath;
        private bool scaleCompanyLogoToFitPageWidth;
        /// <summary>
        /// Key used to store, read and delete the company logo in imageRepository.
        /// </summary>
        private readonly string defaultLogoName = "CompanyLogo";


        /// <summary>
        /// Stores the services, builds the commands and then loads the current settings.
        /// promptDialog is left unassigned by this constructor.
        /// </summary>
        public GeneralSettingsViewModel(
            ISettingsMiscWrapper settingsMiscWrapper,
            IEventAggregator eventAggregator,
            ISettingsRepositoryWriter settingsRepositoryWriter,
            IMaterials<ISheetMaterial> sheetMaterials,
            INotificationDialog notificationDialog,
            ISheetMaterialRepository sheetMaterialRepository,
            ISettingsJobDefaults settingsJobDefaults,
            ISettingsJobClient settingsJobClient,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            ISettingsCompany settingsCompany,
            ISettingsDelivery settingsDelivery,
            ISettingsUser settingsUser,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            IImageRepository imageRepository,
            ILorlaLiaFileSystem lorlaLiaFileSystem,
            IDirectoryServices directoryServices,
            IExceptionHandler exceptionHandler,
            ISettingsLocationWrapper settingsLocationWrapper,
            ISettingsLocationRepositoryWriter settingsLocationRepositoryWriter,
            IOpenDialogFactory openDialogFactory,
            IndustryTypesViewModelFactory industryTypesViewModelFactory,
            ISettingsCompanyLogo settingsCompanyLogo)
        {
            // OnSave executes this view model's SaveCommand, so the industry type choices are
            // saved in the same save as the rest of this screen.
            IndustryTypesViewModel = industryTypesViewModelFactory.Create();
            this.imageValidator = imageValidator;
            this.imageOpenDialogFactory = imageOpenDialogFactory;
            this.settingsMiscWrapper = settingsMiscWrapper;
            this.settingsJobDefaults = settingsJobDefaults;
            this.eventAggregator = eventAggregator;
            this.settingsRepositoryWriter = settingsRepositoryWriter;
            this.sheetMaterials = sheetMaterials;
            this.notificationDialog = notificationDialog;
            this.sheetMaterialRepository = sheetMaterialRepository;
            this.settingsJobClient = settingsJobClient;
            this.optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            this.settingsCompany = settingsCompany;
            this.settingsDelivery = settingsDelivery;
            this.settingsUser = settingsUser;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.imageRepository = imageRepository;
            this.lorlaLiaFileSystem = lorlaLiaFileSystem;
            this.directoryServices = directoryServices;
            this.exceptionHandler = exceptionHandler;
            this.settingsLocationWrapper = settingsLocationWrapper;
            this.settingsLocationRepositoryWriter = settingsLocationRepositoryWriter;
            this.openDialogFactory = openDialogFactory;
            this.settingsCompanyLogo = settingsCompanyLogo;


            // Each command pairs an action with a CanExecute check. Only BrowseSettingsFileCommand
            // can report false, through CanSpecifyCustomSettingsLocation. RefreshMaterialsCommand
            // reuses CanSave, which always returns true.
            SelectImageCommand = new DelegateCommand<object>(OnSelectImage, CanSelectImage);
            SaveCommand = new DelegateCommand<object>(OnSave, CanSave);
            BrowseDataPathCommand = new DelegateCommand<object>(OnBrowseDataPath, CanBrowseDataPath);
            BrowseSettingsFileCommand = new DelegateCommand<object>(OnBrowseSettingsFile, CanBrowseSettingsFile);
            OpenFolderLocationCommand = new DelegateCommand<object>(OnOpenFolderLocation, CanOpenFolderLocation);
            OpenApplicationPathCommand = new DelegateCommand<object>(OnOpenApplicationPath);
            CancelCommand = new DelegateCommand<object>(OnCancel, CanCancel);
            RestoreDefaultsCommand = new DelegateCommand<object>(OnRestoreDefaults, CanRestoreDefaults);
            RefreshMaterialsCommand = new DelegateCommand<object>(OnRefreshMaterials, CanSave);
            RestoreAllDefaultTabsCommand = new DelegateCommand<object>(OnRestoreAllDefaultTabs,
                                                                       CanRestoreAllDefaultTabs);
            BrowseToProVersionCommand = new DelegateCommand<object>(OnBrowseToProVersion);
            ClearImageCommand = new DelegateCommand<object>(OnClearImage, parameter => true);

            // GetSettings assigns through the property setters. The DataLocation, SettingsLocation
            // and DataSettingsServer setters therefore set settingsChanged while the stored values
            // load. Clearing it here means a save with no edits does not call
            // optimizationSettingsChangedNotification.Notify.
            GetSettings();

            settingsChanged = false;
        }

        /// <summary>
        /// Chains to the first constructor. It also takes the prompt dialog used by the Restore
        /// commands and the tab the window opens on.
        /// </summary>
        public GeneralSettingsViewModel(OptionsTab tabSelectedIndex,
            ISettingsMiscWrapper settingsMiscWrapper,
            IEventAggregator eventAggregator,
            ISettingsRepositoryWriter settingsRepositoryWriter,
            IMaterials<ISheetMaterial> sheetMaterials,
            INotificationDialog notificationDialog,
            ISheetMaterialRepository sheetMaterialRepository,
            ISettingsJobDefaults settingsJobDefaults,
            ISettingsJobClient settingsJobClient,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            ISettingsCompany settingsCompany,
            ISettingsDelivery settingsDelivery,
            ISettingsUser settingsUser,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IPromptDialog promptDialog,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            IImageRepository imageRepository,
            ILorlaLiaFileSystem lorlaLiaFileSystem,
            IDirectoryServices directoryServices,
            IExceptionHandler exceptionHandler,
            ISettingsLocationWrapper settingsLocationWrapper,
            ISettingsLocationRepositoryWriter settingsLocationRepositoryWriter,
            IOpenDialogFactory openDialogFactory,
            IndustryTypesViewModelFactory industryTypesViewModelFactory,
            ISettingsCompanyLogo settingsCompanyLogo)
            : this(
                settingsMiscWrapper, eventAggregator, settingsRepositoryWriter, sheetMaterials, notificationDialog,
                sheetMaterialRepository, settingsJobDefaults, settingsJobClient, optimizationSettingsChangedNotification,
                settingsCompany, settingsDelivery, settingsUser, lorlaLiaEnvironment, imageOpenDialogFactory, imageValidator,
                imageRepository,
                lorlaLiaFileSystem, directoryServices, exceptionHandler, settingsLocationWrapper,
                settingsLocationRepositoryWriter, openDialogFactory, industryTypesViewModelFactory, settingsCompanyLogo)
        {
            // This is the only place promptDialog gets a value, so the Restore commands need an
            // instance built through this constructor.
            this.promptDialog = promptDialog;
            this.lorlaLiaFileSystem = lorlaLiaFileSystem;
            this.openDialogFactory = openDialogFactory;
            this.sheetMaterials = sheetMaterials;
            this.settingsChanged = false;
            // The enum is cast to int so that it can be compared with the Tab constants in
            // OnRestoreDefaults. If the value equals the current index, 0 at this point, the
            // setter returns without raising a notification.
            TabSelectedIndex = (int)tabSelectedIndex;
        }

        #region Properties

        public DelegateCommand<object> SelectImageCommand { get; private set; }

        public DelegateCommand<object> SaveCommand { get; private set; }

        public DelegateCommand<object> BrowseDataPathCommand { get; private set; }

        public DelegateCommand<object> BrowseSettingsFileCommand { get; private set; }

        public DelegateCommand<object> OpenFolderLocationCommand { get; private set; }

        public DelegateCommand<object> OpenApplicationPathCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> RestoreDefaultsCommand { get; private set; }

        public DelegateCommand<object> RefreshMaterialsCommand { get; private set; }

        public DelegateCommand<object> RestoreAllDefaultTabsCommand { get; private set; }

        public DelegateCommand<object> BrowseToProVersionCommand { get; private set; }

        public DelegateCommand<object> ClearImageCommand { get; private set; }

        /// <summary>
        /// Opens the link held by lorlaLiaEnvironment only when UrlValidator accepts it; otherwise
        /// nothing happens. A ProcessStartInfo built from a URL goes to the shell (UseShellExecute
        /// defaults to true on .NET Framework), which opens the link with the default handler.
        /// </summary>
        private void OnBrowseToProVersion(object parameter)
        {
            if (UrlValidator.IsValidUrl(lorlaLiaEnvironment.LinkToLorlaLiaProUri))
                Process.Start(new ProcessStartInfo(lorlaLiaEnvironment.LinkToLorlaLiaProUri));
        }

        /// <summary>
        /// CanExecute handlers for the commands. Every one returns true except
        /// CanBrowseSettingsFile.
        /// </summary>
        private static bool CanSave(object parameter)
        {
            return true;
        }

        private static bool CanSelectImage(object parameter)
        {
            return true;
        }

        private bool CanOpenFolderLocation(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Enabled only while the business edition is active. This is the same condition that stops
        /// the UseCustomSettingsLocation setter from changing the value.
        /// </summary>
        private bool CanBrowseSettingsFile(object parameter)
        {
            return CanSpecifyCustomSettingsLocation;
        }

        private static bool CanBrowseDataPath(object parameter)
        {
            return true;
        }

        private bool CanCancel(object parameter)
        {
            return true;
        }

        private bool CanRestoreDefaults(object parameter)
        {
            return true;
        }

        private bool CanRestoreAllDefaultTabs(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Any result other than Cancel is accepted. The chosen folder goes through the
        /// DataLocation setter, which refuses a folder that is not writable, shows an error and
        /// keeps the previous value.
        /// </summary>
        private void OnBrowseDataPath(object parameter)
        {
            var folderBrowserDialog = new FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() != DialogResult.Cancel)
            {
                DataLocation = folderBrowserDialog.SelectedPath;
            }
        }

        private void OnBrowseSettingsFile(object parameter)
        {
            // The filter is built by joining the resource strings for the settings file type and
            // for all files. The dialog opens at the current SettingsLocation.
            var dialog = openDialogFactory.CreateOpen(Resources.Settings + Resources.LorlaLiaFileExtension +
                                                          Resources.AllFiles + Resources.AllFileExtension,
                                                          Resources.Settings + Resources.LorlaLiaFileExtension,
                                                          SettingsLocation,
                                                          Resources.OpenPleaseType, true);

            // Only an OK result is taken. The new path then goes through the SettingsLocation
            // setter, which rejects it unless its containing directory is writable.
            if (dialog.ShowDialog() == LorlaLiaDialogResult.OK)
            {
                SettingsLocation = dialog.FileName;
            }
        }

        /// <summary>
        /// Opens Explorer on DataLocationDefault, the environment's default data path, and only
        /// when that folder exists. Otherwise the command does nothing.
        /// </summary>
        private void OnOpenFolderLocation(object parameter)
        {
            if (!lorlaLiaFileSystem.DirectoryExists(DataLocationDefault)) return;

            var process = Process.Start("explorer.exe", DataLocationDefault);
        }

        /// <summary>
        /// Opens Explorer on the application folder when it exists; otherwise does nothing.
        /// </summary>
        private void OnOpenApplicationPath(object parameter)
        {
            if (!lorlaLiaFileSystem.DirectoryExists(ApplicationPath)) return;

            var process = Process.Start("explorer.exe", ApplicationPath);
        }

        /// <summary>
        /// Shows an image picker that starts in the current working directory. The callback
        /// receives the chosen file name.
        /// </summary>
        private void OnSelectImage(object parameter)
        {
            imageOpenDialogFactory.OpenImage(
                lorlaLiaEnvironment.CurrentWorkingDirectoryPath, "", browserFileName =>
                {
                    // When imageValidator.NotifyValidImage returns false, the choice is dropped
                    // and any earlier selection or clear stays in place.
                    if (!imageValidator.NotifyValidImage(browserFileName)) return;

                    // The flags must be set before NewCompanyLogoPath, because that setter raises
                    // CompanyLogo and the getter reads the flags. deleteCurrentLogo is cleared
                    // because the getter checks it first and would otherwise keep showing an empty
                    // image.
                    resetLogo = true;
                    deleteCurrentLogo = false;
                    NewCompanyLogoPath = browserFileName;

                    OnPropertyChanged("CompanyLogo");
                });
        }

        /// <summary>
        /// Only marks the logo for removal. The preview turns empty at once, but the stored image
        /// is deleted in OnSave, so Cancel keeps it. deleteCurrentLogo is set first, so the
        /// CompanyLogo getter returns before it could build a Uri from the empty path, which would
        /// throw UriFormatException.
        /// </summary>
        private void OnClearImage(object parameter)
        {
            deleteCurrentLogo = true;
            resetLogo = false;
            NewCompanyLogoPath = string.Empty;

            OnPropertyChanged("CompanyLogo");
        }

        /// <summary>
        /// Runs in this order: logo changes, then the optional settings notification, then the copy
        /// into the settings objects and a single persist, then the separately stored settings
        /// location, then a materials reload and the change event, and finally closing the window.
        /// </summary>
        private void OnSave(object parameter)
        {
            // At most one of these two acts, because the flags are never true together. A failure
            // in SetImage is reported by CommitLogoToRepository, and the save carries on.
            CommitLogoToRepository();
            DeleteCurrentLogoFromRepository();
            // Notify is reached only when a storage path or the server flag changed since the
            // window opened. The event published below is sent on every save.
            if (settingsChanged) optimizationSettingsChangedNotification.Notify();

            var assembly = Assembly.GetEntryAssembly();
            string version = assembly != null ? assembly.GetName().Version.ToString() : "";

            // This updates only the stored setting. The Version property on screen keeps the value
            // GetSettings read.
            settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast = version;

            // From here down, each property is copied into its settings object. Nothing is written
            // to storage until settingsRepositoryWriter.Save below.
            settingsUser.UserTitle = UserTitle;
            settingsUser.UserEmailAddress = UserEmailAddress;
            settingsUser.UserName = UserName;

            settingsCompany.CompanyName = CompanyName;
            settingsCompany.CompanyRegNumber = CompanyRegNumber;
            settingsCompany.CompanyPhone = CompanyPhone;
            settingsCompany.CompanyFax = CompanyFax;
            settingsCompany.CompanyEmail = CompanyEmail;
            settingsCompany.CompanyWebsite = CompanyWebsite;
            settingsCompany.CompanyAddressStreet1 = CompanyAddressStreet1;
            settingsCompany.CompanyAddressStreet2 = CompanyAddressStreet2;
            settingsCompany.CompanyAddressArea = CompanyAddressArea;
            settingsCompany.CompanyAddressProvince = CompanyAddressProvince;
            settingsCompany.CompanyAddressCountry = CompanyAddressCountry;
            settingsCompany.CompanyBankName = BankName;
            settingsCompany.CompanyBankBranch = BankBranch;
            settingsCompany.CompanyBankAccountHolder = AccountHolder;
            settingsCompany.CompanyBankAccountNumber = AccountNumber;
            settingsCompany.CompanyBankBranchCode = BranchCode;
            settingsCompany.CompanyBankSwiftCode = SwiftCode;

            // The job numbering values: a long counter, a prefix, a suffix, the auto-increment
            // switch and a default reference.
            settingsJobDefaults.Counter = StartupJobCodeCounter;
            settingsJobDefaults.Prefix = StartupJobCodePrefix;
            settingsJobDefaults.AutoIncrement = StartupJobCodeAutoIncrement;
            settingsJobDefaults.Suffix = StartupJobCodeSuffix;
            settingsJobDefaults.StartupJobReference = StartupJobReference;

            settingsJobClient.StartupClientName = StartupClientName;
            settingsJobClient.StartupClientVatNumber = StartupClientVatNumber;
            settingsJobClient.StartupClientAddress = StartupClientAddress;
            settingsJobClient.StartupClientCell = StartupClientCell;
            settingsJobClient.StartupClientPhone = StartupClientPhone;
            settingsJobClient.StartupClientFax = StartupClientFax;
            settingsJobClient.StartupClientEmail = StartupClientEmail;

            settingsDelivery.StartupDeliveryAddress1 = StartupDeliveryAddress1;
            settingsDelivery.StartupDeliveryAddress2 = StartupDeliveryAddress2;
            settingsDelivery.StartupDeliveryAreaCode = StartupDeliveryAreaCode;
            settingsDelivery.StartupDeliveryAreaName = StartupDeliveryAreaName;
            settingsDelivery.StartupDeliveryProvince = StartupDeliveryProvince;
            settingsDelivery.StartupDeliveryCountry = StartupDeliveryCountry;
            settingsDelivery.StartupDeliveryGPSCoord = StartupDeliveryGpsCoOrd;
            // The delivery charge is a decimal, so the edited value is copied without rounding.
            settingsDelivery.StartupDeliveryCharge = StartupDeliveryCharge;

            settingsCompanyLogo.ScaleCompanyLogoToFitPageWidth = ScaleCompanyLogoToFitPageWidth;

            // DataLocation has already passed the writability check in its setter, because an
            // unwritable value never reaches the field. If the field is still null, the stored
            // folder is kept.
            settingsMiscWrapper.DataSettingsServer = DataSettingsServer;
            settingsMiscWrapper.DataLocation = DataLocation ?? settingsMiscWrapper.DataLocation;

            // Runs the industry types' own save, with a null parameter, before the settings
            // repository is written.
            IndustryTypesViewModel.SaveCommand.Execute(null);

            // Persists every settings object assigned above in one call.
            settingsRepositoryWriter.Save();

            // The settings location is saved apart from everything else and is rewritten only when
            // it differs from what is stored.
            SaveSettingsLocationSettings();

            // Reloads materials even when nothing changed. Load errors are reported rather than
            // thrown, so the window still closes.
            OnRefreshMaterials(null);

            // Publishes true to every subscriber of NotifyOptimizationSettingsChanged on each
            // save, whatever settingsChanged holds.
            eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Publish(true);
            CloseWindow = true;
        }

        /// <summary>
        /// Compares the edited switch and path with the stored ones. If either differs, it first
        /// tells the user a restart is needed, then writes both values and saves them through
        /// settingsLocationRepositoryWriter. If neither differs, nothing is shown or written.
        /// </summary>
        private void SaveSettingsLocationSettings()
        {
            if (settingsLocationWrapper.UseCustomSettingsLocation != UseCustomSettingsLocation ||
                GetCustomOrDefaultSettingsFileLocation() != SettingsLocation)
            {
                notificationDialog.ShowInformation(Resources.RestartRequiredToTakeEffect);
                settingsLocationWrapper.CustomSettingsFileLocation = SettingsLocation;
                settingsLocationWrapper.UseCustomSettingsLocation = UseCustomSettingsLocation;
                settingsLocationRepositoryWriter.Save();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies every stored setting into the matching property, raising a change notification
        /// for each value that differs from the current one. Because the setters run, their checks
        /// run too.
        /// </summary>
        private void GetSettings()
        {
            // Loaded before SettingsLocation. Its setter ignores the value when the business
            // edition is inactive, so in that case the property stays false whatever is stored.
            UseCustomSettingsLocation = settingsLocationWrapper.UseCustomSettingsLocation;
            // This goes through the SettingsLocation setter. If the folder is not writable, an
            // error appears as the window opens and the field stays null.
            SettingsLocation = GetCustomOrDefaultSettingsFileLocation();

            DataSettingsServer = settingsMiscWrapper.DataSettingsServer;
            // Shows which application version last saved these settings. OnSave refreshes the
            // stored value but not this property.
            Version = settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast;

            UserTitle = settingsUser.UserTitle;
            UserEmailAddress = settingsUser.UserEmailAddress;
            UserName = settingsUser.UserName;

            CompanyName = settingsCompany.CompanyName;
            CompanyRegNumber = settingsCompany.CompanyRegNumber;
            CompanyPhone = settingsCompany.CompanyPhone;
            CompanyFax = settingsCompany.CompanyFax;
            CompanyEmail = settingsCompany.CompanyEmail;
            CompanyWebsite = settingsCompany.CompanyWebsite;
            CompanyAddressStreet1 = settingsCompany.CompanyAddressStreet1;
            CompanyAddressStreet2 = settingsCompany.CompanyAddressStreet2;
            CompanyAddressArea = settingsCompany.CompanyAddressArea;
            CompanyAddressProvince = settingsCompany.CompanyAddressProvince;
            CompanyAddressCountry = settingsCompany.CompanyAddressCountry;

            BankName = settingsCompany.CompanyBankName;
            BankBranch = settingsCompany.CompanyBankBranch;
            AccountHolder = settingsCompany.CompanyBankAccountHolder;
            AccountNumber = settingsCompany.CompanyBankAccountNumber;
            BranchCode = settingsCompany.CompanyBankBranchCode;
            SwiftCode = settingsCompany.CompanyBankSwiftCode;

            // The counter is a long, so large job numbers load without narrowing.
            StartupJobCodeCounter = settingsJobDefaults.Counter;
            StartupJobCodePrefix = settingsJobDefaults.Prefix;
            StartupJobCodeAutoIncrement = settingsJobDefaults.AutoIncrement;
            StartupJobCodeSuffix = settingsJobDefaults.Suffix;
            StartupJobReference = settingsJobDefaults.StartupJobReference;

            StartupClientName = settingsJobClient.StartupClientName;
            StartupClientVatNumber = settingsJobClient.StartupClientVatNumber;
            StartupClientAddress = settingsJobClient.StartupClientAddress;
            StartupClientCell = settingsJobClient.StartupClientCell;
            StartupClientPhone = settingsJobClient.StartupClientPhone;
            StartupClientFax = settingsJobClient.StartupClientFax;
            StartupClientEmail = settingsJobClient.StartupClientEmail;

            StartupDeliveryAddress1 = settingsDelivery.StartupDeliveryAddress1;
            StartupDeliveryAddress2 = settingsDelivery.StartupDeliveryAddress2;
            StartupDeliveryAreaCode = settingsDelivery.StartupDeliveryAreaCode;
            StartupDeliveryAreaName = settingsDelivery.StartupDeliveryAreaName;
            StartupDeliveryProvince = settingsDelivery.StartupDeliveryProvince;
            StartupDeliveryCountry = settingsDelivery.StartupDeliveryCountry;
            StartupDeliveryGpsCoOrd = settingsDelivery.StartupDeliveryGPSCoord;
            StartupDeliveryCharge = settingsDelivery.StartupDeliveryCharge;

            // The DataLocation setter checks writability here as well. A stored folder that is no
            // longer writable shows an error while the window opens and leaves the field null.
            DataLocation = settingsMiscWrapper.DataLocation;

            // Loaded last. Its setter has no equality guard, so it always raises a change
            // notification.
            ScaleCompanyLogoToFitPageWidth = settingsCompanyLogo.ScaleCompanyLogoToFitPageWidth;
        }

        /// <summary>
        /// A null, empty or whitespace-only custom path counts as unset. For example, "   "
        /// resolves to SettingLocationDefault, while any other text is returned unchanged.
        /// </summary>
        private string GetCustomOrDefaultSettingsFileLocation()
        {
            return string.IsNullOrWhiteSpace(settingsLocationWrapper.CustomSettingsFileLocation)
                       ?
                           SettingLocationDefault
                       : settingsLocationWrapper.CustomSettingsFileLocation;
        }

        /// <summary>
        /// Runs on save only after Clear or a logo-tab reset, and only while no new image has been
        /// picked since.
        /// </summary>
        private void DeleteCurrentLogoFromRepository()
        {
            if (deleteCurrentLogo) imageRepository.DeleteImage(defaultLogoName);
        }

        /// <summary>
        /// Copies the picked file into the repository under defaultLogoName. It runs only when
        /// resetLogo is set, and only on save.
        /// </summary>
        private void CommitLogoToRepository()
        {
            if (!resetLogo) return;

            try
            {
                imageRepository.SetImage(defaultLogoName, NewCompanyLogoPath);
            }
            catch (Exception exception)
            {
                // The error is shown with the resource text, a separator and the exception
                // message, each on its own line. It is not rethrown, so OnSave continues and the
                // rest of the settings are still saved.
                exceptionHandler.HandleWithMessage(exception,
                    Resources.ThereWasAnErrorCommitingAnImageToTheRepository + Environment.NewLine +
                    Resources.Separator + Environment.NewLine +
                    exception.Message);
            }
        }

        /// <summary>
        /// Closes without writing anything. The settings objects were never modified, because only
        /// OnSave copies into them, and any new or cleared logo is dropped.
        /// </summary>
        private void OnCancel(object parameter)
        {
            CloseWindow = true;
        }

        /// <summary>
        /// Restores the personal tab to placeholder text from the resources, not to empty strings.
        /// </summary>
        private void InitPersonalInformationTab()
        {
            UserName = Resources.YourName;
            UserEmailAddress = Resources.YourEmailAddress;
            UserTitle = Resources.YourTitle;
        }

        /// <summary>
        /// Restores the company details to placeholder text from the resources.
        /// </summary>
        private void InitCompanyInformationTab()
        {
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
        /// Sets the flags the same way OnClearImage does and turns page-width scaling off. The
        /// stored logo is deleted only if the user then saves.
        /// </summary>
        private void InitCompanyLogoTab()
        {
            deleteCurrentLogo = true;
            resetLogo = false;
            NewCompanyLogoPath = string.Empty;
            ScaleCompanyLogoToFitPageWidth = false;
        }

        /// <summary>
        /// Restores every banking field to an empty string.
        /// </summary>
        private void InitBankingInformationTab()
        {
            BankBranch = "";
            BankName = "";
            SwiftCode = "";
            AccountHolder = "";
            AccountNumber = "";
            BranchCode = "";
        }

        /// <summary>
        /// Restores the listed client fields to empty strings.
        /// </summary>
        private void InitJobStartupClientTab()
        {
            StartupClientAddress = "";
            StartupClientCell = "";
            StartupClientEmail = "";
            StartupClientFax = "";
            StartupClientName = "";
            StartupClientPhone = "";
        }

        /// <summary>
        /// Restores job numbering to counter 0, auto-increment off and an empty prefix, suffix and
        /// reference.
        /// </summary>
        private void InitJobStartupTab()
        {
            StartupJobCodeCounter = 0;
            StartupJobCodeAutoIncrement = false;
            StartupJobCodePrefix = "";
            StartupJobCodeSuffix = "";
            StartupJobReference = "";
        }

        /// <summary>
        /// Restores the delivery fields to empty strings and the charge to 0.
        /// </summary>
        private void InitJobStartupDeliveryTab()
        {
            StartupDeliveryAddress1 = "";
            StartupDeliveryAddress2 = "";
            StartupDeliveryAreaCode = "";
            StartupDeliveryAreaName = "";
            StartupDeliveryProvince = "";
            StartupDeliveryCountry = "";
            StartupDeliveryGpsCoOrd = "";
            StartupDeliveryCharge = 0;
        }

        /// <summary>
        /// Sets DataLocation from ApplicationDataPath through its setter, which runs the
        /// writability check and marks settingsChanged. The settings file location is not touched.
        /// </summary>
        private void InitSettingTab()
        {
            DataLocation = lorlaLiaEnvironment.ApplicationDataPath;
            DataSettingsServer = false;
        }

        /// <summary>
        /// Fills sheetMaterials from sheetMaterialRepository. Any exception is reported with the
        /// ErrorLoadingSheets text and the exception message, and is not rethrown.
        /// </summary>
        private void OnRefreshMaterials(object parameter)
        {
            try
            {
                sheetMaterialRepository.LoadMaterials(sheetMaterials);
            }
            catch (Exception exception)
            {
                exceptionHandler.HandleWithMessage(exception,
                    Resources.ErrorLoadingSheets + Environment.NewLine + Resources.Separator + Environment.NewLine +
                    exception.Message);
            }
        }

        /// <summary>
        /// Resets only the currently selected tab. The reset runs in the callback passed to
        /// promptDialog.PromptYesNo and changes properties only; the user must still save for it to
        /// be stored.
        /// </summary>
        private void OnRestoreDefaults(object parameter)
        {
            promptDialog.PromptYesNo
                (Resources.AreYouSureYouWantToRestoreDefaultValues, Resources.RestoreDefaults,
                () =>
                {
                    // For example, index 3 resets the logo tab, index 8 resets the storage tab,
                    // and index 2 shows the no-defaults notice.
                    switch (TabSelectedIndex)
                    {
                        case TabGeneral:
                            InitPersonalInformationTab();
                            break;
                        case TabCompanyInformation:
                            InitCompanyInformationTab();
                            break;
                        case TabCompanyLogo:
                            InitCompanyLogoTab();
                            break;
                        case TabBankingInformation:
                            InitBankingInformationTab();
                            break;
                        case TabJobStartup:
                            InitJobStartupTab();
                            break;
                        case TabJobStartupClient:
                            InitJobStartupClientTab();
                            break;
                        case TabJobStartupDelivery:
                            InitJobStartupDeliveryTab();
                            break;
                        case TabSettings:
                            InitSettingTab();
                            break;
                        default:
                            notificationDialog.ShowInformation(Resources.ThereAreNoDefaultsForThisTab);
                            break;
                    }
                });
        }

        /// <summary>
        /// Called only by the storage-related setters, once a new value has been accepted. OnSave
        /// reads the flag to decide whether to call Notify.
        /// </summary>
        private void SettingsChanged()
        {
            settingsChanged = true;
        }

        /// <summary>
        /// Resets every tab, whichever one is selected, after confirmation. It uses the same Init
        /// methods as OnRestoreDefaults, and nothing is stored until the user saves.
        /// </summary>
        private void OnRestoreAllDefaultTabs(object parameter)
        {
            promptDialog.PromptYesNo
                (Resources.AreYouSureYouWantToRestoreAllTheTabsToTheDefaultValues, Resources.RestoreDefaults,
                () =>
                {
                    InitPersonalInformationTab();
                    InitCompanyInformationTab();
                    InitCompanyLogoTab();
                    InitBankingInformationTab();
                    InitJobStartupTab();
                    InitJobStartupClientTab();
                    InitJobStartupDeliveryTab();
                    InitSettingTab();
                });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Default delivery charge for new jobs. Restored to 0 by InitJobStartupDeliveryTab and
        /// copied to StartupDeliveryCharge on save.
        /// </summary>
        public decimal StartupDeliveryCharge
        {
            get { return inStartupDeliveryCharge; }
            set
            {
                if (inStartupDeliveryCharge == value) return;
                inStartupDeliveryCharge = value;
                OnPropertyChanged("StartupDeliveryCharge");
            }
        }

        public string StartupDeliveryGpsCoOrd
        {
            get { return inStartupDeliveryGpsCoOrd; }
            set
            {
                if (inStartupDeliveryGpsCoOrd == value) return;
                inStartupDeliveryGpsCoOrd = value;
                OnPropertyChanged("StartupDeliveryGpsCoOrd");
            }
        }

        public string StartupDeliveryCountry
        {
            get { return inStartupDeliveryCountry; }
            set
            {
                if (inStartupDeliveryCountry == value) return;
                inStartupDeliveryCountry = value;
                OnPropertyChanged("StartupDeliveryCountry");
            }
        }

        /// <summary>
        /// Reads the business edition flag from the environment on every get; no change
        /// notification is raised for it.
        /// </summary>
        public bool IsProVersion
        {
            get { return lorlaLiaEnvironment.IsBusinessEditionActive; }
        }

        public string StartupDeliveryProvince
        {
            get { return inStartupDeliveryProvince; }
            set
            {
                if (inStartupDeliveryProvince == value) return;
                inStartupDeliveryProvince = value;
                OnPropertyChanged("StartupDeliveryProvince");
            }
        }

        public string StartupDeliveryAreaCode
        {
            get { return inStartupDeliveryAreaCode; }
            set
            {
                if (inStartupDeliveryAreaCode == value) return;
                inStartupDeliveryAreaCode = value;
                OnPropertyChanged("StartupDeliveryAreaCode");
            }
        }

        public string StartupDeliveryAreaName
        {
            get { return inStartupDeliveryAreaName; }
            set
            {
                if (inStartupDeliveryAreaName == value) return;
                inStartupDeliveryAreaName = value;
                OnPropertyChanged("StartupDeliveryAreaName");
            }
        }

        public string StartupDeliveryAddress2
        {
            get { return inStartupDeliveryAddress2; }
            set
            {
                if (inStartupDeliveryAddress2 == value) return;
                inStartupDeliveryAddress2 = value;
                OnPropertyChanged("StartupDeliveryAddress2");
            }
        }

        public string StartupDeliveryAddress1
        {
            get { return inStartupDeliveryAddress1; }
            set
            {
                if (inStartupDeliveryAddress1 == value) return;
                inStartupDeliveryAddress1 = value;
                OnPropertyChanged("StartupDeliveryAddress1");
            }
        }

        /// <summary>
        /// Index of the selected tab, which OnRestoreDefaults uses to choose what to reset.
        /// Assigning the current value raises no notification.
        /// </summary>
        public int TabSelectedIndex
        {
            get { return inTabSelectedIndex; }
            set
            {
                if (value == inTabSelectedIndex) return;
                inTabSelectedIndex = value;
                OnPropertyChanged("TabSelectedIndex");
            }
        }

        /// <summary>
        /// The user and company setters share one pattern: string == compares by value, so
        /// assigning an equal string neither stores it nor raises PropertyChanged.
        /// </summary>
        public string UserTitle
        {
            get { return inUserTitle; }
            set
            {
                if (value == inUserTitle) return;
                inUserTitle = value;
                OnPropertyChanged("UserTitle");
            }
        }

        public string UserEmailAddress
        {
            get { return inUserEmailAddress; }
            set
            {
                if (value == inUserEmailAddress) return;
                inUserEmailAddress = value;
                OnPropertyChanged("UserEmailAddress");
            }
        }

        public string UserName
        {
            get { return inUserName; }
            set
            {
                if (value == inUserName) return;
                inUserName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Display-only copy of the version that last saved settings. Only GetSettings assigns it.
        /// </summary>
        public string Version
        {
            get { return inVersion; }
            set
            {
                if (value == inVersion) return;
                inVersion = value;
                OnPropertyChanged("Version");
            }
        }

        public string CompanyName
        {
            get { return inCompanyName; }
            set
            {
                if (value == inCompanyName) return;
                inCompanyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        public string CompanyRegNumber
        {
            get { return inCompanyRegNumber; }
            set
            {
                if (value == inCompanyRegNumber) return;
                inCompanyRegNumber = value;
                OnPropertyChanged("CompanyRegNumber");
            }
        }

        public string CompanyPhone
        {
            get { return inCompanyPhone; }
            set
            {
                if (value == inCompanyPhone) return;
                inCompanyPhone = value;
                OnPropertyChanged("CompanyPhone");
            }
        }

        public string CompanyFax
        {
            get { return inCompanyFax; }
            set
            {
                if (value == inCompanyFax) return;
                inCompanyFax = value;
                OnPropertyChanged("CompanyFax");
            }
        }

        public string CompanyEmail
        {
            get { return inCompanyEmail; }
            set
            {
                if (value == inCompanyEmail) return;
                inCompanyEmail = value;
                OnPropertyChanged("CompanyEmail");
            }
        }

        public string CompanyWebsite
        {
            get { return inCompanyWebsite; }
            set
            {
                if (value == inCompanyWebsite) return;
                inCompanyWebsite = value;
                OnPropertyChanged("CompanyWebsite");
            }
        }

        public string CompanyAddressStreet1
        {
            get { return inCompanyAddressStreet1; }
            set
            {
                if (value == inCompanyAddressStreet1) return;
                inCompanyAddressStreet1 = value;
                OnPropertyChanged("CompanyAddressStreet1");
            }
        }

        /// <summary>
        /// Banking fields are loaded from and saved to the matching CompanyBank members of
        /// settingsCompany. A restore sets them to empty strings.
        /// </summary>
        public string BankName
        {
            get { return inBankName; }
            set
            {
                if (value == inBankName) return;
                inBankName = value;
                OnPropertyChanged("BankName");
            }
        }

        public string BankBranch
        {
            get { return inBankBranch; }
            set
            {
                if (value == inBankBranch) return;
                inBankBranch = value;
                OnPropertyChanged("BankBranch");
            }
        }

        public string AccountHolder
        {
            get { return inAccountHolder; }
            set
            {
                if (value == inAccountHolder) return;
                inAccountHolder = value;
                OnPropertyChanged("AccountHolder");
            }
        }

        public string SwiftCode
        {
            get { return inSwiftCode; }
            set
            {
                if (value == inSwiftCode) return;
                inSwiftCode = value;
                OnPropertyChanged("SwiftCode");
            }
        }

        public string BranchCode
        {
            get { return inBranchCode; }
            set
            {
                if (value == inBranchCode) return;
                inBranchCode = value;
                OnPropertyChanged("BranchCode");
            }
        }

        public string AccountNumber
        {
            get { return inAccountNumber; }
            set
            {
                if (value == inAccountNumber) return;
                inAccountNumber = value;
                OnPropertyChanged("AccountNumber");
            }
        }

        public string CompanyAddressStreet2
        {
            get { return inCompanyAddressStreet2; }
            set
            {
                if (value == inCompanyAddressStreet2) return;
                inCompanyAddressStreet2 = value;
                OnPropertyChanged("CompanyAddressStreet2");
            }
        }

        public string CompanyAddressArea
        {
            get { return inCompanyAddressArea; }
            set
            {
                if (value == inCompanyAddressArea) return;
                inCompanyAddressArea = value;
                OnPropertyChanged("CompanyAddressArea");
            }
        }

        public string CompanyAddressProvince
        {
            get { return inCompanyAddressProvince; }
            set
            {
                if (value == inCompanyAddressProvince) return;
                inCompanyAddressProvince = value;
                OnPropertyChanged("CompanyAddressProvince");
            }
        }

        public string CompanyAddressCountry
        {
            get { return inCompanyAddressCountry; }
            set
            {
                if (value == inCompanyAddressCountry) return;
                inCompanyAddressCountry = value;
                OnPropertyChanged("CompanyAddressCountry");
            }
        }

        /// <summary>
        /// The default reference for new jobs, copied to settingsJobDefaults.StartupJobReference on
        /// save.
        /// </summary>
        public string StartupJobReference
        {
            get { return startupJobReference; }
            set
            {
                if (value == startupJobReference) return;
                startupJobReference = value;
                OnPropertyChanged("StartupJobReference");
            }
        }

        public string StartupJobCodePrefix
        {
            get { return startupJobCodePrefix; }
            set
            {
                if (value == startupJobCodePrefix) return;
                startupJobCodePrefix = value;
                OnPropertyChanged("StartupJobCodePrefix");
            }
        }

        /// <summary>
        /// The environment's default data path. OnOpenFolderLocation opens this folder, not the
        /// edited DataLocation.
        /// </summary>
        public string DataLocationDefault
        {
            get { return lorlaLiaEnvironment.DefaultApplicationDataPath; }
        }

        /// <summary>
        /// Folder for application data. Only writable folders are accepted.
        /// </summary>
        public string DataLocation
        {
            get { return dataLocation; }
            set
            {
                if (value == dataLocation) return;
                // Checked before assigning. A rejected path shows an error with the path in the
                // message and keeps the old value, and settingsChanged stays unset.
                if (!directoryServices.IsDirectoryWritable(value))
                {
                    notificationDialog.ShowError(string.Format(Resources.NonWritableDataSettingsDirectory, value));
                    return;
                }
                dataLocation = value;
                SettingsChanged();
                OnPropertyChanged("DataLocation");
            }
        }

        /// <summary>
        /// The environment's default settings file path, used whenever no custom path is stored.
        /// </summary>
        public string SettingLocationDefault
        {
            get { return lorlaLiaEnvironment.DefaultApplicationSettingsPath; }
        }

        public string ApplicationPath
        {
            get { return lorlaLiaEnvironment.ApplicationPath; }
        }

        /// <summary>
        /// Full path of the settings file. It is saved through SaveSettingsLocationSettings and
        /// takes effect only after a restart.
        /// </summary>
        public string SettingsLocation
        {
            get { return settingsLocation; }
            set
            {
                if (value == settingsLocation) return;
                // The check is on the containing directory, as returned by
                // lorlaLiaFileSystem.GetDirectoryName, rather than on the file itself. The error
                // message shows that directory.
                string directoryName = lorlaLiaFileSystem.GetDirectoryName(value);
                if (!directoryServices.IsDirectoryWritable(directoryName))
                {
                    notificationDialog.ShowError(
                        string.Format(Resources.NonWritableSettingsFileLocationDirectory, directoryName));
                    return;
                }
                settingsLocation = value;
                SettingsChanged();
                OnPropertyChanged("SettingsLocation");
            }
        }

        public bool StartupJobCodeAutoIncrement
        {
            get { return startupJobCodeAutoIncrement; }
            set
            {
                if (value == startupJobCodeAutoIncrement) return;
                startupJobCodeAutoIncrement = value;
                OnPropertyChanged("StartupJobCodeAutoIncrement");
            }
        }

        /// <summary>
        /// Long counter for job codes. A restore sets it to 0.
        /// </summary>
        public long StartupJobCodeCounter
        {
            get { return startupJobCodeCounter; }
            set
            {
                if (value == startupJobCodeCounter) return;
                startupJobCodeCounter = value;
                OnPropertyChanged("StartupJobCodeCounter");
            }
        }

        public string StartupJobCodeSuffix
        {
            get { return startupJobCodeSuffix; }
            set
            {
                if (value == startupJobCodeSuffix) return;
                startupJobCodeSuffix = value;
                OnPropertyChanged("StartupJobCodeSuffix");
            }
        }

        public string StartupClientName
        {
            get { return startupClientName; }
            set
            {
                if (value == startupClientName) return;
                startupClientName = value;
                OnPropertyChanged("StartupClientName");
            }
        }

        public string StartupClientVatNumber
        {
            get { return startupClientVatNumber; }
            set
            {
                if (value == startupClientVatNumber) return;
                startupClientVatNumber = value;
                OnPropertyChanged("StartupClientVatNumber");
            }
        }

        public string StartupClientAddress
        {
            get { return startupClientAddress; }
            set
            {
                if (value == startupClientAddress) return;
                startupClientAddress = value;
                OnPropertyChanged("StartupClientAddress");
            }
        }

        public string StartupClientCell
        {
            get { return startupClientCell; }
            set
            {
                if (value == startupClientCell) return;
                startupClientCell = value;
                OnPropertyChanged("StartupClientCell");
            }
        }

        public string StartupClientPhone
        {
            get { return startupClientPhone; }
            set
            {
                if (value == startupClientPhone) return;
                startupClientPhone = value;
                OnPropertyChanged("StartupClientPhone");
            }
        }

        public string StartupClientFax
        {
            get { return startupClientFax; }
            set
            {
                if (value == startupClientFax) return;
                startupClientFax = value;
                OnPropertyChanged("StartupClientFax");
            }
        }

        public string StartupClientEmail
        {
            get { return startupClientEmail; }
            set
            {
                if (value == startupClientEmail) return;
                startupClientEmail = value;
                OnPropertyChanged("StartupClientEmail");
            }
        }

        /// <summary>
        /// Marks settingsChanged when the value actually changes.
        /// </summary>
        public bool DataSettingsServer
        {
            get { return dataSettingsServer; }
            set
            {
                if (value == dataSettingsServer) return;
                dataSettingsServer = value;
                SettingsChanged();
                OnPropertyChanged("DataSettingsServer");
            }
        }

        /// <summary>
        /// Whether a custom settings file is used. Saved only through SaveSettingsLocationSettings.
        /// </summary>
        public bool UseCustomSettingsLocation
        {
            get { return useCustomSettingsLocation; }
            set
            {
                // Changes are ignored when the business edition is inactive, and no notification
                // is raised, so the value cannot move away from what was last accepted.
                if (value == useCustomSettingsLocation || !CanSpecifyCustomSettingsLocation) return;
                useCustomSettingsLocation = value;
                OnPropertyChanged("UseCustomSettingsLocation");
            }
        }

        /// <summary>
        /// The business edition flag, which gates both the custom settings switch and the
        /// settings-file browse command.
        /// </summary>
        public bool CanSpecifyCustomSettingsLocation
        {
            get
            {
                return lorlaLiaEnvironment.IsBusinessEditionActive;
            }
        }

        /// <summary>
        /// Preview of the logo. Each read builds or fetches a new image according to the flags.
        /// </summary>
        public BitmapSource CompanyLogo
        {
            get
            {
                // A cleared or restored logo shows as an empty BitmapImage, without asking the
                // repository.
                if (deleteCurrentLogo)
                {
                    return new BitmapImage();
                }
                // A newly picked file is loaded straight from NewCompanyLogoPath, which must be an
                // absolute path, because new Uri throws UriFormatException for a relative one.
                // Otherwise the stored logo is read from imageRepository under defaultLogoName.
                return resetLogo ? new BitmapImage(new Uri(NewCompanyLogoPath)) : imageRepository.GetImage(defaultLogoName);
            }
        }

        /// <summary>
        /// Child view model created in the constructor. OnSave runs its SaveCommand.
        /// </summary>
        public IndustryTypesViewModel IndustryTypesViewModel { get; private set; }

        /// <summary>
        /// Path of the picked logo file. There is no equality guard, so every assignment raises
        /// CompanyLogo and NewCompanyLogoPath. Callers set the flags first so that the preview
        /// reads the right source.
        /// </summary>
        public string NewCompanyLogoPath
        {
            get { return newCompanyLogoPath; }
            set
            {
                newCompanyLogoPath = value;
                OnPropertyChanged("CompanyLogo");
                OnPropertyChanged("NewCompanyLogoPath");
            }
        }

        /// <summary>
        /// No equality guard, so every assignment raises a notification. InitCompanyLogoTab sets it
        /// to false, and OnSave copies it to settingsCompanyLogo.
        /// </summary>
        public bool ScaleCompanyLogoToFitPageWidth
        {
            get { return scaleCompanyLogoToFitPageWidth; }
            set
            {
                scaleCompanyLogoToFitPageWidth = value;
                OnPropertyChanged("ScaleCompanyLogoToFitPageWidth");
            }
        }

        #endregion
    }
}
