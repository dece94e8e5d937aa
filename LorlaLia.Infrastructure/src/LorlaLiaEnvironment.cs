/*
 * Resolves the folders, files, registry key and web links the application uses, recomputing most
 * values on each property read. Data folders use a configured data location when the server flag
 * is set and that folder exists, and otherwise fall back to a fixed folder under the common
 * application data directory. The settings file likewise follows an optional custom location.
 * Fonts and resources sit under the executable's base directory and are created on demand through
 * the directory service. Reports go under the TEMP folder, and licensing is read once when the
 * object is built.
 */
using System;
using System.IO;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Win32;

namespace LorlaLia.Infrastructure
{
    /// <summary>
    /// Apart from the license object, nothing is cached, so changes to settings, the current
    /// directory or environment variables show up at the next read.
    /// </summary>
    public class LorlaLiaEnvironment : ILorlaLiaEnvironment
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;
        private readonly IDirectoryServices _directoryServices;
        private readonly ISettingsLocationWrapper _settingsLocationWrapper;
        private readonly ILicenseInformation _licenseInformation;

        public LorlaLiaEnvironment(ISettingsMiscWrapper settingsMiscWrapper, ICryptoLicenseManager cryptoLicenseManager,
            ILorlaLiaFileSystem lorlaLiaFileSystem, IDirectoryServices directoryServices, ISettingsLocationWrapper settingsLocationWrapper)
        {
            _settingsMiscWrapper = settingsMiscWrapper;
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
            _directoryServices = directoryServices;
            // GetLicenseInformation is called only here; IsBusinessEditionActive reads the object
            // this call returned and never asks the manager again.
            _licenseInformation = cryptoLicenseManager.GetLicenseInformation();
            _settingsLocationWrapper = settingsLocationWrapper;
        }

        public string ApplicationPath => AppDomain.CurrentDomain.BaseDirectory;

        public string ApplicationDataPath
        {
            get
            {
                // Both conditions must hold. For example, with DataSettingsServer true but
                // DataLocation naming a missing folder, the result is DefaultApplicationDataPath,
                // so every path built on this property moves with it.
                return _settingsMiscWrapper.DataSettingsServer && _lorlaLiaFileSystem.DirectoryExists(_settingsMiscWrapper.DataLocation)
                    ? _settingsMiscWrapper.DataLocation : DefaultApplicationDataPath;
            }
        }

        /// <summary>
        /// The configured data location never affects this value; it depends only on the machine's
        /// common application data folder plus fixed product folder names.
        /// </summary>
        public string DefaultApplicationDataPath
        {
            get
            {
                // Generate the application data path using our common application data location
                var commonDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                // Translate the common application data location into a application specific data location
                return Path.Combine(commonDataPath, "Northwind Apps/LorlaLia Pro");
            }
        }

        /// <summary>
        /// This is built from DefaultApplicationDataPath rather than ApplicationDataPath, so it
        /// stays put when a custom data location is configured.
        /// </summary>
        public string ApplicationSettingsLocationPath => Path.Combine(DefaultApplicationDataPath, "Local Settings.xml");

        public bool IsBusinessEditionActive => _licenseInformation.IsBusinessEditionActive;

        public bool IsAlphaActive { get; }

        public bool IsExperimentalFeaturesEnabled { get; }

        public bool IsDataReadOnly { get; }

        /// <summary>
        /// This sits under the TEMP folder, not the data folder, and it is not created here.
        /// </summary>
        public string ApplicationReportsPath => Path.Combine(ApplicationTempPath, "Reports");

        public string ApplicationTempPath
        {
            get
            {
                // If TEMP is unset this returns null, and Path.Combine then throws
                // ArgumentNullException.
                var tempPath = Environment.GetEnvironmentVariable("TEMP");
                return Path.Combine(tempPath, "LorlaLia Pro");
            }
        }

        /// <summary>
        /// Reading either property calls EnsurePathExists, so each read may create a folder under
        /// the executable's base directory.
        /// </summary>
        public string ApplicationFontPath => EnsurePathExists("Fonts");

        public string ApplicationResourcesPath => EnsurePathExists("Resources");

        /// <summary>
        /// Images, Library and the Application*MaterialPath and customer folders follow
        /// ApplicationDataPath, so they switch together when the configured location becomes valid
        /// or invalid.
        /// </summary>
        public string ApplicationImagePath => Path.Combine(ApplicationDataPath, "Images");

        public string ApplicationLibraryPath => Path.Combine(ApplicationDataPath, "Library");

        public string UserPicturesPath => Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

        public string CurrentWorkingDirectoryPath => Environment.CurrentDirectory;

        public string NewLine => Environment.NewLine;

        public string UserMyDocumentsPath => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// The link properties return fixed strings; some carry query parameters that the target
        /// pages receive exactly as written.
        /// </summary>
        public string LinkToLorlaLiaProUri => "http://www.northwind-apps.example/lorlalia/";

        public string LinkToReportABugPage => "http://www.northwind-apps.example/support/reportbug.php?product=maxcutpro&version=3.09";

        public string LinkToSuggestAFeaturePage => "http://www.northwind-apps.example/support/suggestafeature.php?product=maxcutpro&version=3.09";

        public string LinkToHowDoIPage => "http://www.northwind-apps.example/support/faqandthings.php?product=maxcutpro&version=3.09";

        public string LinkToLorlaLiaBusinessFeatures => "http://www.northwind-apps.example/purchase/maxcutbusinessfeatures.php";

        public string LinkToLorlaLiaSubscribeUri => "http://www.northwind-apps.example/purchase/maxcutproid.php";

        public string LinkToUpdateWebsite => "http://www.northwind-apps.example/mycompany/login/index.php?product=maxcutpro&version=3.18";

        public string LinkToContactWebsite => "http://www.northwind-apps.example/support/contact.php?product=maxcutpro&version=3.18";

        public string LinkToSetupWizardTutorials => "http://www.northwind-apps.example/support/mcp3setupwiz.php?product=maxcutpro&version=3.18";

        public string LinkToHolesAndGroovingExplination => "http://www.northwind-apps.example/support/holesandgrooving.php?product=maxcutpro&version=3.18";

        public string LinkToTutorialsWebsite => "http://www.northwind-apps.example/support/mcp3tutorials.php?product=maxcutpro&version=3.18";

        public string LinkToReleaseNotesWebsite => "http://www.northwind-apps.example/lorlalia/releasenotespro.php";

        public string LinkToCommunityEditionFAQ
            => "http://www.northwind-apps.example/support/maxcutpro/maxcutproCommunityEdition.php?product=maxcutpro&version=3.11.2";

        public string LinkToBusinessSubscriptionFAQ
            => "http://www.northwind-apps.example/support/maxcutpro/maxcutproBusinessSubscription.php?product=maxcutpro&version=3.11.3%20";

        public string LinkToFacebookPage => "https://www.facebook.com/pages/LorlaLia-Pro/000000000000000";

        public string LinkToBusinessEditionOnceOffFAQ
            => "http://www.northwind-apps.example/support/maxcutpro/maxcutproBusinessEdition.php?product=maxcutpro&version=3.11.3%20";

        public string ApplicationSheetMaterialPath => Path.Combine(ApplicationDataPath, @"Library\Materials\Sheet Materials");

        public string ApplicationHardwareMaterialPath => Path.Combine(ApplicationDataPath, @"Library\Materials\Hardware");

        public string ApplicationEdgingMaterialPath => Path.Combine(ApplicationDataPath, @"Library\Materials\Edging");

        public string ApplicationCustomersPath => Path.Combine(ApplicationDataPath, @"Library\Customers");

        /// <summary>
        /// These go through ApplicationResourcesPath, so they ensure the Resources folder exists,
        /// but not the Library subfolders below it.
        /// </summary>
        public string DefaultSheetMaterialPath => Path.Combine(ApplicationResourcesPath, @"Library\Materials\Sheet Materials");

        public string DefaultHardwareMaterialPath => Path.Combine(ApplicationResourcesPath, @"Library\Materials\Hardware");

        public string DefaultEdgingMaterialPath => Path.Combine(ApplicationResourcesPath, @"Library\Materials\Edging");

        /// <summary>
        /// Unlike the other library paths, this one always uses DefaultApplicationDataPath and
        /// ignores the configured data location.
        /// </summary>
        public string ApplicationDashPatternsPath => Path.Combine(DefaultApplicationDataPath, @"Library\DashPatterns");

        /// <summary>
        /// The custom location is returned as stored, with no existence check, unlike the data
        /// location in ApplicationDataPath.
        /// </summary>
        public string ApplicationSettingsPath => _settingsLocationWrapper.UseCustomSettingsLocationApplicationStart ? 
            _settingsLocationWrapper.CustomSettingsLocationApplicationStart : DefaultApplicationSettingsPath;

        public string DefaultApplicationSettingsPath => Path.Combine(DefaultApplicationDataPath, "settings.xml");

        /// <summary>
        /// CreateSubKey opens the key under the current user, or creates it if needed, and returns
        /// a new RegistryKey on every read, which the caller should dispose.
        /// </summary>
        public RegistryKey ApplicationRegistryPath => Registry.CurrentUser.CreateSubKey(@"Software\Northwind Apps\LorlaLia Pro");

        /// <summary>
        /// The subfolder is joined to the base directory, and the directory service is asked to
        /// create it before the path is returned.
        /// </summary>
        private string EnsurePathExists(string subDirectory)
        {
            var path = Path.Combine(ApplicationPath, subDirectory);
            _directoryServices.EnsureDirectoryExists(path);
            return path;
        }
    }
}
