/*
 * Holds a fixed set of compile-time values: a column index cut-off for CSV import, file extensions
 * for data and saved settings files, a placeholder prompt text, and absolute web addresses for
 * help pages, feature pages, update and sales information and a licensing deactivation call. The
 * class has no state and no methods. Each member is a public const, so the C# compiler copies its
 * value into every assembly that references it. Changing a value here therefore reaches those
 * assemblies only after they are rebuilt.
 */
namespace LorlaLia.Infrastructure.Implementations
{
    /// <summary>
    /// Being static, the class can be neither instantiated nor inherited, so its members are read
    /// only through the class name.
    /// </summary>
    public static class SharedGlobalConstants
    {
        /// <summary>
        /// A bare integer with no range check beside it; nothing here ties it to the number of
        /// columns an imported file actually has, and whether it bounds inclusively or exclusively
        /// is left to the code that reads it.
        /// </summary>
        public const int CutOffIndexForCsvImportColumns = 35;

        /// <summary>
        /// These extensions are stored without a leading dot, so building a file name or a dialog
        /// filter from them means adding the dot separately.
        /// </summary>
        public const string FileExtensionCsvFile = "csv";
        public const string FileExtensionExcelFile = "xlsx";

        /// <summary>
        /// User-facing prompt text; as a const, its exact wording is also what any equality
        /// comparison against it matches, so rewording it changes both the display and such
        /// matches.
        /// </summary>
        public const string PleaseSelectMaterial = "Please select material";

        /// <summary>
        /// A custom extension for saved CSV import settings; changing it means settings files
        /// written earlier no longer carry the current extension.
        /// </summary>
        public const string FileExtensionCsvImportSettingsFile = "mccis";

        /// <summary>
        /// Like the CSV settings extension above, this one has no leading dot and is a separate
        /// value, so the two kinds of settings file can be told apart by extension alone.
        /// </summary>
        public const string FileExtensionBatchImportSettingsFile = "mcbrs";

        /// <summary>
        /// Every address from here to the end of the class is absolute, with scheme and host, so it
        /// can be opened or requested as it stands without combining it with a base address.
        /// </summary>
        public const string HttpLinkToLorlaLiaProUri = "https://buy.vendor.example";
        public const string HttpLinkToReportABugPage = "https://support-reportabug.vendor.example";
        public const string HttpLinkToSuggestAFeaturePage = "https://featurerequests.vendor.example";
        public const string HttpLinkToHowDoIPage = "https://howdoi.vendor.example";
        public const string HttpLinkToLorlaLiaBusinessFeatures = "https://businessfeatures.vendor.example";
        public const string HttpLinkToUpdateWebsite = "https://update.vendor.example";
        public const string HttpLinkToContactWebsite = "https://contact.vendor.example";
        public const string HttpLinkToSetupWizardTutorials = "https://setupwizardtutorials.vendor.example";
        public const string HttpLinkToLongExpansionOnlineHelp = "https://help-inputpanellongexpansionexplained-v2.vendor.example";
        public const string HttpLinkToOverrideGlobalSheetTrimOnlineHelp = "https://help-sheetmaterialoverrideglobalsheettrimexplained-v2.vendor.example";
        public const string HttpLinkToInputItemsLibraryItemsOnlineHelp = "https://help-inputitemslibraryitemsexplained-v2.vendor.example";
        public const string HttpLinkToShortExpansionOnlineHelp = "https://help-inputpanelshortexpansionexplained-v2.vendor.example";
        public const string HttpLinkToLayoutTextSettingsWindowHelp = "https://help-window-layouttextsettings-v2.vendor.example";
        public const string HttpLinkToEdgingOnlineHelp = "https://help-inputpaneledgingexplained-v2.vendor.example";
        public const string HttpLinkToHolesOnlineHelp = "https://help-inputpanelholesexplained-v3.vendor.example";
        public const string HttpLinkToExportPrintOnlineHelp = "https://help-printreportexportexplained-v2.vendor.example";
        public const string HttpLinkToCsvLoadSaveImportSettingsOnlineHelp = "https://help-csvimportloadsaveimportsettingsexplained-v2.vendor.example";
        public const string HttpLinkToExcelItemsImportOnlineHelp = "https://help-excel-items-import-explained.vendor.example";
        public const string HttpLinkToOptimisationSeedOnlineHelp = "https://help-optimisationseedsettingsexplained-v2.vendor.example";
        public const string HttpLinkToLoadSaveBatchReportsOnlineHelp = "https://help-batchreportsloadsaveexplained-v2.vendor.example";
        public const string HttpLinkToGroovingOnlineHelp = "https://help-inputpanelgroovingexplained-v3.vendor.example";
        public const string HttpLinkToTutorialsWebsite = "https://tutorials.vendor.example";
        public const string HttpLinkToReleaseNotesWebsite = "https://releasenotes.vendor.example";
        public const string HttpLinkToCommunityEditionFaq = "https://community-edition-faq-v1.vendor.example";
        public const string HttpLinkToBusinessSubscriptionFaq = "https://business-edition-faq-v1.vendor.example";
        public const string HttpLinkToFacebookPage = "https://facebook.vendor.example";
        public const string HttpLinkToPanelWindowHelp = "https://help-window-panelitemdetails-v2.vendor.example";
        public const string HttpLinkToGrooveInputWindowHelp = "https://help-window-grooving-input.vendor.example";
        public const string HttpLinkToHoleInputWindowHelp = "https://help-window-holes-input.vendor.example";
        public const string HttpLinkToGrainMatchWindowHelp = "https://help-window-grain-match.vendor.example";
        public const string HttpLinkToGroupItemWindowHelp = "https://help-window-groupitemdetails-v2.vendor.example";
        public const string HttpLinkToEdgingWindowHelp = "https://help-window-edgingitemdetails-v2.vendor.example";
        public const string HttpLinkToHardwareWindowHelp = "https://help-window-hardwareitemdetails-v2.vendor.example";
        public const string HttpLinkToLabourWindowHelp = "https://help-window-labouritemdetails-v2.vendor.example";
        public const string HttpLinkToHoleSettingsWindowHelp = "https://help-window-holesettings-v2.vendor.example";
        public const string HttpLinkToPrintBatchLabelWindowHelp = "https://help-window-printbatchlabels-v2.vendor.example";
        public const string HttpLinkToBladeThicknessWindowHelp = "https://help-window-bladethickness-v2.vendor.example";
        public const string HttpLinkToSheetTrimWindowHelp = "https://help-window-sheettrimsettings-v2.vendor.example";
        public const string HttpLinkToPrintLabelWindowHelp = "https://help-window-printlabel-v2.vendor.example";
        public const string HttpLinkToPrintBatchReportsWindowHelp = "https://help-window-printbatchreports-v2.vendor.example";
        public const string HttpLinkToOptimizationEngineWindowHelp = "https://help-window-optimizationengine-v2.vendor.example";
        public const string HttpLinkToPrintReportsWindowHelp = "https://help-window-printreport-v2.vendor.example";
        /// <summary>
        /// These three are named as locations of data files rather than pages; together with the
        /// deactivation endpoint below, they are the entries named as things to fetch or call
        /// rather than pages to show.
        /// </summary>
        public const string VersionUpgradeJsonFileUrl = "http://update-version-info.vendor.example";
        public const string SalesJsonFileUrl = "http://salesfile.vendor.example";
        public const string AutoUpdateXmlFileUrl = "https://auto-update-info.vendor.example";
        public const string HttpLinkToLayoutGroupingSettingsWindowHelp = "https://help-window-layoutgroupinglabeling-v2.vendor.example";
        public const string HttpLinkToGroovingSettingsWindowHelp = "https://help-window-groovingsettings-v2.vendor.example";
        public const string HttpLinkToPanelDefaultsWindowHelp = "https://help-window-paneldefaults.vendor.example";
        public const string HttpLinkToOptimizationMethodWindowHelp = "https://help-window-optimisationmethod-v2.vendor.example";
        public const string HttpLinkToWastagePlacementSettingsWindowHelp = "https://help-window-wastageplacement-v2.vendor.example";
        public const string HttpLinkToPanelOptimizationLabellingSettingsWindowHelp = "https://help-window-paneloptimizationlabelling-v2.vendor.example";
        public const string HttpLinkToAddPositionPromptWindowHelp = "https://help-window-addprompt-v2.vendor.example";
        public const string HttpLinkToReadOnlyHelp = "https://help-readonlyexplained.vendor.example";

        /// <summary>
        /// This is the only value in the class that ends with a slash, so appending a path to it
        /// needs no added separator, while appending to any of the others does.
        /// </summary>
        public const string TermsOfUseWebsite = "https://terms-of-use.vendor.example/";

        public const string HttpLinkToFeatureMassChanges = "https://feature-mass-changes.vendor.example";
        public const string HttpLinkToFeatureBatchReports = "https://feature-batch-reports.vendor.example";
        public const string HttpLinkToFeatureTensionFreeCuts = "https://feature-tension-free-cuts.vendor.example";
        public const string HttpLinkToFeatureCostVsSelling = "https://feature-cost-vs-selling.vendor.example";
        public const string HttpLinkToImportSketchUpSignupForm = "https://signup-import-from-sketchup.vendor.example";
        /// <summary>
        /// Unlike the other entries, this value carries an API path on its own licensing host, so
        /// it addresses a service call rather than a page for a browser.
        /// </summary>
        public const string DeactivationEndpoint = "https://licensing.vendor-licensing.example/api/v1/deactivate";
        public const string ReactivateSubscriptionUrl = "https://reactivate.vendor.example";
        public const string LearnAboutLicensingUrl = "https://learn-about-licensing.vendor.example";
        public const string HttpLinkToFeaturePanelRotationSettings = "https://feature-panel-rotation.vendor.example";
        public const string HttpLinkToSendToMachine = "https://signup-send-to-machine.vendor.example";
        /// <summary>
        /// Because these are consts, adding an entry is safe for existing callers. Renaming or
        /// removing one breaks every reference at compile time rather than at run time.
        /// </summary>
        public const string HttpLinkToExperimentalFeaturesDocumentation = "https://experimental-features-explained.vendor.example";
    }
}
