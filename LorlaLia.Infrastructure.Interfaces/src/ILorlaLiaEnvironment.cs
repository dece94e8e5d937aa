/*
 * Exposes, through read-only properties, the application's folder locations, default data
 * locations, web page links, the line separator text, whether the business edition is active and
 * whether the preview features are on and the data is read-only.
 * Every member is a getter, so callers can read these values but never change them through this
 * contract. Nothing here says when or how the values are computed; each implementation decides
 * that.
 */
using Microsoft.Win32;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface ILorlaLiaEnvironment
    {
        /// <summary>
        /// The path to the root app directory
        /// </summary>
        string ApplicationPath { get; }

        /// <summary>
        /// The path to the resources directory
        /// </summary>
        string ApplicationResourcesPath { get; }

        /// <summary>
        /// The path to the Application Data directory
        /// </summary>
        string ApplicationDataPath { get; }

        /// <summary>
        /// The path to the current users Picture Directory
        /// </summary>
        string UserPicturesPath { get; }

        /// <summary>
        /// The path to the current users My Documents directory
        /// </summary>
        string UserMyDocumentsPath { get; }

        /// <summary>
        /// The current directory from where the application was started.
        /// </summary>
        string CurrentWorkingDirectoryPath { get; }

        /// <summary>
        /// Returned as a string rather than a character because a line separator may span more than
        /// one character.
        /// </summary>
        string NewLine { get; }

        string ApplicationReportsPath { get; }

        string ApplicationTempPath { get; }

        string ApplicationFontPath { get; }

        string ApplicationImagePath { get; }

        string ApplicationLibraryPath { get; }

        /// <summary>
        /// Links are plain strings, not Uri objects, so callers must parse or validate them before
        /// opening.
        /// </summary>
        string LinkToLorlaLiaProUri { get; }

        string LinkToReportABugPage { get; }

        string LinkToSuggestAFeaturePage { get; }

        string LinkToHowDoIPage { get; }

        string LinkToLorlaLiaBusinessFeatures { get; }

        string LinkToLorlaLiaSubscribeUri { get; }

        string LinkToUpdateWebsite { get; }

        string LinkToContactWebsite { get; }

        string LinkToTutorialsWebsite { get; }

        string LinkToSetupWizardTutorials { get; }

        string LinkToCommunityEditionFAQ { get; }

        string LinkToBusinessSubscriptionFAQ { get; }

        string LinkToFacebookPage { get; }

        string ApplicationSheetMaterialPath { get; }

        string ApplicationHardwareMaterialPath { get; }

        string ApplicationEdgingMaterialPath { get; }

        string ApplicationCustomersPath { get; }

        /// <summary>
        /// These default material paths sit beside the Application material paths above; the
        /// contract does not say how each pair relates.
        /// </summary>
        string DefaultSheetMaterialPath { get; }

        string DefaultHardwareMaterialPath { get; }

        string DefaultEdgingMaterialPath { get; }

        string ApplicationDashPatternsPath { get; }

        string ApplicationSettingsPath { get; }

        string DefaultApplicationDataPath { get; }

        string ApplicationSettingsLocationPath { get; }

        /// <summary>
        /// Callers can branch on it to decide which edition's behaviour applies.
        /// </summary>
        bool IsBusinessEditionActive { get; }

        bool IsAlphaActive { get; }

        bool IsExperimentalFeaturesEnabled { get; }

        bool IsDataReadOnly { get; }

        string LinkToHolesAndGroovingExplination { get; }

        string LinkToReleaseNotesWebsite { get; }

        string DefaultApplicationSettingsPath { get; }

        /// <summary>
        /// The registry key the settings are read from.
        /// </summary>
        RegistryKey ApplicationRegistryPath { get; }
    }
}
