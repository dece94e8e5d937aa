/*
 * Computes the folder paths, registry key, web addresses and edition or feature flags that the
 * rest of the program queries at run time. Most paths are built on demand from two roots: the
 * executable's base directory, and a data root that switches to a configured server location when
 * that option is on and the folder exists. Paths under the resources folder go through Ensure, so
 * reading them creates the folder as a side effect. License information is fetched once in the
 * constructor, while feature and settings-location values are read from the injected settings
 * wrappers on every access.
 */
using LorlaLia.Infrastructure.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using LorlaLia.DataFiles.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Win32;


[assembly: SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
    Scope = "member",
    Target = "LorlaLia.Infrastructure.Implementation.#get_ApplicationDataPath()",
    Justification = "This object does not need to be disposed since it will be needed for the life of LorlaLia.")]

namespace LorlaLia.Infrastructure.Implementations
{
public class LorlaLiaEnvironment : ILorlaLiaEnvironment
{
	readonly ISettingsMiscWrapper setMiscData;
	readonly ILorlaLiaFileSystem lorlaLiaFileSystem;
	readonly IDirectoryServices directoryServices;
	readonly ISettingsLocationWrapper settingsLocationWrapper;
	readonly ISettingsFeatures featureSettings;
	/// <summary>
	/// When true, IsBusinessEditionActive reports false whatever the license says.
	/// </summary>
	readonly bool isForcedCommunityEdition;

	readonly ILicenseInformation lInfo;

	/// <summary>
	/// The only mutable field; while it is true, IsExperimentalFeaturesEnabled also reads true.
	/// </summary>
	bool alphaActive;

	public LorlaLiaEnvironment(ISettingsMiscWrapper settingsMiscWrapper, ICryptoLicenseManager cryptoLicenseManager,
			ILorlaLiaFileSystem lorlaLiaFileSystem, IDirectoryServices directoryServices, ISettingsLocationWrapper settingsLocationWrapper, ISettingsFeatures settingsFeatures, bool isAlphaActive, bool isForcedCommunityEdition){
		setMiscData = settingsMiscWrapper;
		this.lorlaLiaFileSystem = lorlaLiaFileSystem;
		this.directoryServices = directoryServices;
		// License information is read once here and kept for this object's lifetime;
		// IsBusinessEditionActive and MachineCode answer from this result.
		lInfo = cryptoLicenseManager.GetLicenseInformation();
		this.settingsLocationWrapper = settingsLocationWrapper;
		featureSettings = settingsFeatures;
		this.isForcedCommunityEdition = isForcedCommunityEdition;
		IsAlphaActive = isAlphaActive;
	}

	public string ApplicationPath {
		get { return System.AppDomain.CurrentDomain.BaseDirectory; }
	}

	public string ApplicationDataPath {
		get {
			// Evaluated on every access, so it follows settings changes. With the server option on
			// and DataLocation present, that folder is returned; with the option off, or on but
			// the folder missing, the base directory is used. Ensure and every
			// DefaultSheet/Hardware/Labour/Edging path build on this value.
			return setMiscData.DataSettingsServer && lorlaLiaFileSystem.DirectoryExists(setMiscData.DataLocation)
				? setMiscData.DataLocation
				: ApplicationPath;
		}
	}

	public bool IsDataReadOnly {
		get {
			// Only server data can be read-only. Reading ApplicationResourcesPath here runs
			// Ensure, so the Resources folder is created before its writability is tested.
			return setMiscData.DataSettingsServer
				? !directoryServices.IsDirectoryWritable(ApplicationResourcesPath)
				: false;
		}
	}

	public string DefaultApplicationDataPath {
		// DefaultApplicationSettingsPath and BackupDataPath sit under this machine-wide common
		// application data folder, not under ApplicationDataPath.
		get { return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "LorlaLia Software/LorlaLia Pro"); }
	}

	public string ApplicationSettingsLocationPath {
		get { return System.IO.Path.Combine(ApplicationPath, "Settings"); }
	}

	public bool IsBusinessEditionActive {
		// The forced flag wins: a license reporting the business edition still yields false when
		// isForcedCommunityEdition is true.
		get { return !isForcedCommunityEdition ? lInfo.IsBusinessEditionActive : false; }
	}

	public string ApplicationReportsPath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "Reports"); }
	}

	public string ApplicationTempPath {
		get {
			// Throws InvalidOperationException when the TEMP environment variable is absent; no
			// fallback folder is tried.
			string tempPath = System.Environment.GetEnvironmentVariable("TEMP") ?? throw new InvalidOperationException();
			return System.IO.Path.Combine(tempPath, "Temp");
		}
	}

	public string ApplicationFontPath {
		// Fonts and Resources are the only paths created on read; the images, Library, Reports and
		// material folders derived from ApplicationResourcesPath are combined but not created.
		get { return Ensure("Fonts"); }
	}

	public string ApplicationResourcesPath {
		get { return Ensure("Resources"); }
	}

	public string ApplicationImagePath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "images"); }
	}

	public string ApplicationLibraryPath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "Library"); }
	}

	public string UserPicturesPath {
		get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures); }
	}

	public string CurrentWorkingDirectoryPath {
		get { return System.IO.Directory.GetCurrentDirectory(); }
	}

	public string NewLine {
		get { return System.Environment.NewLine; }
	}

	public string UserMyDocumentsPath {
		get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); }
	}

	public string LinkToLorlaLiaProUri {
		get { return "https://www.lorlalia.com/Products"; }
	}

	public string LinkToReportABugPage {
		get { return "https://groups.google.com/group/lorlalia/msg/66b231087d2b63a8"; }
	}

	public string LinkToSuggestAFeaturePage {
		get { return "https://groups.google.com/forum/#!category-topic/lorlalia/lorlalia-general/Q1C2sWCXR_U"; }
	}

	public string LinkToHowDoIPage {
		get { return "https://groups.google.com/group/lorlalia/msg/92e97630b3beb2e"; }
	}

	public string LinkToLorlaLiaBusinessFeatures {
		get { return "https://www.lorlalia.com/Products?page_id=65"; }
	}

	public string LinkToUpdateWebsite {
		get { return "https://www.lorlalia.com/News?page_id=309"; }
	}

	public string LinkToContactWebsite {
		get { return "http://lorlalia.com/Contact?page_id=356"; }
	}

	public string LinkToSetupWizardTutorials {
		get { return "http://www.lorlalia.com/News?page_id=315"; }
	}

	public string LinkToTutorialsWebsite {
		get { return "http://www.lorlalia.com/News?page_id=107"; }
	}

	public string LinkToReleaseNotesWebsite {
		get { return "http://www.lorlalia.com/News?page_id=119"; }
	}

	public string LinkToCommunityEditionFAQ {
		get { return "https://www.lorlalia.com/Products?page_id=151"; }
	}

	public string LinkToBusinessSubscriptionFAQ {
		get { return "https://www.lorlalia.com/Products?page_id=413"; }
	}

	public string LinkToFacebookPage {
		get { return "https://www.facebook.com/LorlaLia-Software-716742458395076/"; }
	}

	public string LinkToLorlaLiaSubscribeUri {
		get { return "http://www.northwind-apps.example/purchase/maxcutproid.php"; }
	}

	public string LinkToHolesAndGroovingExplination {
		get { return "http://www.northwind-apps.example/support/holesandgrooving.php?product=maxcutpro&version=3.18"; }
	}

	public string ApplicationSheetMaterialPath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "SheetMaterials"); }
	}

	public string ApplicationHardwareMaterialPath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "HardwareMaterials"); }
	}

	public string ApplicationLabourResourcePath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "LabourResources"); }
	}

	public string ApplicationEdgingMaterialPath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "EdgingMaterials"); }
	}

	public string ApplicationCustomersPath {
		get { return System.IO.Path.Combine(ApplicationResourcesPath, "Customers"); }
	}

	public string DefaultSheetMaterialPath {
		get { return System.IO.Path.Combine(ApplicationDataPath, "SheetMaterials"); }
	}

	public string DefaultHardwareMaterialPath {
		get { return System.IO.Path.Combine(ApplicationDataPath, "HardwareMaterials"); }
	}

	public string DefaultLabourResourcePath {
		get { return System.IO.Path.Combine(ApplicationDataPath, "LabourResources"); }
	}

	public string DefaultEdgingMaterialPath {
		get { return System.IO.Path.Combine(ApplicationDataPath, "EdgingMaterials"); }
	}

	public string ApplicationDashPatternsPath {
		get { return System.IO.Path.Combine(ApplicationPath, "DashPatterns"); }
	}

	public string ApplicationSettingsPath {
		// The custom location is used only when its flag is set, and neither it nor the default
		// settings.xml path is checked for existence.
		get { return settingsLocationWrapper.UseCustomSettingsLocationApplicationStart ? settingsLocationWrapper.CustomSettingsLocationApplicationStart : DefaultApplicationSettingsPath; }
	}

	public string DefaultApplicationSettingsPath {
		get { return System.IO.Path.Combine(DefaultApplicationDataPath, "settings.xml"); }
	}

	public RegistryKey ApplicationRegistryPath {
		// CreateSubKey opens the key, creating it if absent, and returns a new RegistryKey on
		// every read, so each call hands the caller a separate handle.
		get { return Registry.CurrentUser.CreateSubKey(@"Software\LorlaLia Software\LorlaLia Pro"); }
	}

	public string AutoUpdateSettingsPath {
		get { return System.IO.Path.Combine(ApplicationPath, "Settings"); }
	}

	public string VersionUpgradeJsonFileUrl {
		get { return "https://www.lorlalia.com/maxcutpro/VersionUpgradeForAndroid.json"; }
	}

	public string SalesJsonFileUrl {
		get { return "https://www.lorlalia.com/maxcutpro/UpgradeProductSales.json"; }
	}

	public string AutoUpdateXmlFileUrl {
		get { return "https://www.lorlalia.com/maxcutpro/LorlaLiaProAutoUpdate.xml"; }
	}

	public string MachineCode {
		// Yields null rather than throwing when no license information was obtained.
		get { return lInfo?.MachineCode; }
	}

	public bool IsAlphaActive
	{
		get { return alphaActive; }
		set { alphaActive = value; }
	}

	public bool IsExperimentalFeaturesEnabled {
		// Stays true while alpha is active even after the setter stores false, because the setter
		// writes only the persisted feature setting.
		get { return featureSettings.IsExperimentalFeaturesEnabled || this.IsAlphaActive; }
		set { featureSettings.IsExperimentalFeaturesEnabled = value; }
	}

	public string InstallationLogsPath {
		// Returns the TEMP folder itself, whereas ApplicationTempPath is a Temp subfolder beneath
		// it; both throw when TEMP is unset.
		get { return System.Environment.GetEnvironmentVariable("TEMP") ?? throw new InvalidOperationException(); }
	}

	public string BackupDataPath {
		get { return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "LorlaLia Software/LorlaLia Pro/BackupData"); }
	}

	string Ensure(string subDirectory) {
		// For "Fonts" with the data root at the base directory, the result is that directory plus
		// "Fonts"; EnsureDirectoryExists runs on every call, before the path is returned.
		string path = System.IO.Path.Combine(ApplicationDataPath, subDirectory);
		directoryServices.EnsureDirectoryExists(path);
		return path;
	}
}
}
