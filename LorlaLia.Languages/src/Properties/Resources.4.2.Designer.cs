namespace LorlaLia.Languages.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to Mass Changes.
        /// </summary>
        public static string MassChanges {
            get {
                return ResourceManager.GetString("MassChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass Material Changer.
        /// </summary>
        public static string MassMaterialChanger {
            get {
                return ResourceManager.GetString("MassMaterialChanger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass Material Replacement.
        /// </summary>
        public static string MassMaterialReplacement {
            get {
                return ResourceManager.GetString("MassMaterialReplacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        public static string Material {
            get {
                return ResourceManager.GetString("Material", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Cut Length.
        /// </summary>
        public static string MaterialCutLength {
            get {
                return ResourceManager.GetString("MaterialCutLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Details.
        /// </summary>
        public static string MaterialDetails {
            get {
                return ResourceManager.GetString("MaterialDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Error.
        /// </summary>
        public static string MaterialError {
            get {
                return ResourceManager.GetString("MaterialError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Library.
        /// </summary>
        public static string MaterialLibrary {
            get {
                return ResourceManager.GetString("MaterialLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Name.
        /// </summary>
        public static string MaterialName {
            get {
                return ResourceManager.GetString("MaterialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Pieces.
        /// </summary>
        public static string MaterialPieces {
            get {
                return ResourceManager.GetString("MaterialPieces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials.
        /// </summary>
        public static string Materials {
            get {
                return ResourceManager.GetString("Materials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials Library.
        /// </summary>
        public static string MaterialsLibrary {
            get {
                return ResourceManager.GetString("MaterialsLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material SubSizes.
        /// </summary>
        public static string MaterialSubSizes {
            get {
                return ResourceManager.GetString("MaterialSubSizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Begin/End Tag.
        /// </summary>
        public static string MaterialTag {
            get {
                return ResourceManager.GetString("MaterialTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (The start and end tags are used on the optimization diagram.  For example &lt;b&gt; would be the start tag and &lt;/b&gt; would be the end tag).
        /// </summary>
        public static string MaterialTagExplanation {
            get {
                return ResourceManager.GetString("MaterialTagExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the Tag.
        /// </summary>
        public static string MaterialTagPrompt {
            get {
                return ResourceManager.GetString("MaterialTagPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Tags.
        /// </summary>
        public static string MaterialTags {
            get {
                return ResourceManager.GetString("MaterialTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Wastage.
        /// </summary>
        public static string MaterialWastage {
            get {
                return ResourceManager.GetString("MaterialWastage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia Community Edition.
        /// </summary>
        public static string LorlaLiaCommunityEdition {
            get {
                return ResourceManager.GetString("LorlaLiaCommunityEdition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia Data Files Backup.
        /// </summary>
        public static string LorlaLiaDataFilesBackup {
            get {
                return ResourceManager.GetString("LorlaLiaDataFilesBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia Documents.
        /// </summary>
        public static string LorlaLiaDocuments {
            get {
                return ResourceManager.GetString("LorlaLiaDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia Pro.
        /// </summary>
        public static string LorlaLiaPro {
            get {
                return ResourceManager.GetString("LorlaLiaPro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia Professional Edition.
        /// </summary>
        public static string LorlaLiaProfessionalEdition {
            get {
                return ResourceManager.GetString("LorlaLiaProfessionalEdition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia v2.
        /// </summary>
        public static string LorlaLiaRelease {
            get {
                return ResourceManager.GetString("LorlaLiaRelease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia will step you through a first time setup.
        /// </summary>
        public static string LorlaLiaWillStepYouThroughAFirstTimeSetup {
            get {
                return ResourceManager.GetString("LorlaLiaWillStepYouThroughAFirstTimeSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximize.
        /// </summary>
        public static string Maximize {
            get {
                return ResourceManager.GetString("Maximize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LorlaLia can only be activated on 3 computers.
        /// </summary>
        public static string MaxLicenseActivationsReached {
            get {
                return ResourceManager.GetString("MaxLicenseActivationsReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Quantity.
        /// </summary>
        public static string MaxQuantity {
            get {
                return ResourceManager.GetString("MaxQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Max quantity is the max number of pieces that will while optimizing.  If the optimizer must use more pieces than the max quantity, it will not produce any results.).
        /// </summary>
        public static string MaxQuantityExplanation {
            get {
                return ResourceManager.GetString("MaxQuantityExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Sheet Size.
        /// </summary>
        public static string MaxSheetSize {
            get {
                return ResourceManager.GetString("MaxSheetSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measuring System.
        /// </summary>
        public static string MeasurementSelector {
            get {
                return ResourceManager.GetString("MeasurementSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement type.
        /// </summary>
        public static string MeasurementType {
            get {
                return ResourceManager.GetString("MeasurementType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metal Fabricator.
        /// </summary>
        public static string MetalFabricator {
            get {
                return ResourceManager.GetString("MetalFabricator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string Method {
            get {
                return ResourceManager.GetString("Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Millimeters.
        /// </summary>
        public static string Millimeters {
            get {
                return ResourceManager.GetString("Millimeters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Piece Sizes.
        /// </summary>
        public static string MinimumPieceSizes {
            get {
                return ResourceManager.GetString("MinimumPieceSizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following library items were not found!.
        /// </summary>
        public static string MissingLibraryItems {
            get {
                return ResourceManager.GetString("MissingLibraryItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following materials could not be found in the library!.
        /// </summary>
        public static string MissingMaterials {
            get {
                return ResourceManager.GetString("MissingMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &gt; 100 Employees.
        /// </summary>
        public static string MoreThanOneHundredEmployees {
            get {
                return ResourceManager.GetString("MoreThanOneHundredEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Down.
        /// </summary>
        public static string MoveDown {
            get {
                return ResourceManager.GetString("MoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Out.
        /// </summary>
        public static string MoveOut {
            get {
                return ResourceManager.GetString("MoveOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Up.
        /// </summary>
        public static string MoveUp {
            get {
                return ResourceManager.GetString("MoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple.
        /// </summary>
        public static string Multiple {
            get {
                return ResourceManager.GetString("Multiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple Layouts.
        /// </summary>
        public static string MultipleLayouts {
            get {
                return ResourceManager.GetString("MultipleLayouts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multistage.
        /// </summary>
        public static string Multistage {
            get {
                return ResourceManager.GetString("Multistage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiStage: Cut Length First.
        /// </summary>
        public static string MultistageCutLengthFirst {
            get {
                return ResourceManager.GetString("MultistageCutLengthFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiStage: Cut Width First.
        /// </summary>
        public static string MultistageCutWidthFirst {
            get {
                return ResourceManager.GetString("MultistageCutWidthFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi-Stage Levels.
        /// </summary>
        public static string MultiStageLevels {
            get {
                return ResourceManager.GetString("MultiStageLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need at least 1 input piece!.
        /// </summary>
        public static string NeedAtLeastOneInputPiece {
            get {
                return ResourceManager.GetString("NeedAtLeastOneInputPiece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add at least one panel..
        /// </summary>
        public static string NeedAtLeastOnePanel {
            get {
                return ResourceManager.GetString("NeedAtLeastOnePanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Job.
        /// </summary>
        public static string NewJob {
            get {
                return ResourceManager.GetString("NewJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Optimization.
        /// </summary>
        public static string NewOptimization {
            get {
                return ResourceManager.GetString("NewOptimization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Piece Defaults.
        /// </summary>
        public static string NewPieceDefaults {
            get {
                return ResourceManager.GetString("NewPieceDefaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using version {0} and {1} is available..
        /// </summary>
        public static string NewVersion {
            get {
                return ResourceManager.GetString("NewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new version is available!  Click here to visit the download page.
        /// </summary>
        public static string NewVersionAvailableClickHereToVisitTheDownloadPage {
            get {
                return ResourceManager.GetString("NewVersionAvailableClickHereToVisitTheDownloadPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new version is available!  Would you like to visit the download page?.
        /// </summary>
        public static string NewVersionAvailableWouldYouLikeToVisitTheDownloadPage {
            get {
                return ResourceManager.GetString("NewVersionAvailableWouldYouLikeToVisitTheDownloadPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Data To Display.
        /// </summary>
        public static string NoDataToDisplay {
            get {
                return ResourceManager.GetString("NoDataToDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (None).
        /// </summary>
        public static string NoEdging {
            get {
                return ResourceManager.GetString("NoEdging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Grain.
        /// </summary>
        public static string NoGrain {
            get {
                return ResourceManager.GetString("NoGrain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Hardware Type.
        /// </summary>
        public static string NoHardwareType {
            get {
                return ResourceManager.GetString("NoHardwareType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No input item plug-ins were found in the application directory or in your data files directory..
        /// </summary>
        public static string NoInputItemPluginsWereFound {
            get {
                return ResourceManager.GetString("NoInputItemPluginsWereFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No input pieces.
        /// </summary>
        public static string NoInputPieces {
            get {
                return ResourceManager.GetString("NoInputPieces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Longer Exists.
        /// </summary>
        public static string NoLongerExists {
            get {
                return ResourceManager.GetString("NoLongerExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Material.
        /// </summary>
        public static string NoMaterial {
            get {
                return ResourceManager.GetString("NoMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Negative.
        /// </summary>
        public static string NoNegative {
            get {
                return ResourceManager.GetString("NoNegative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [2] The data settings file storage directory specified in the application settings is not writable: D:\Projects\LorlaLia\Main\LorlaLia.UI.WPF\bin\Debug\DataFiles\.
        /// </summary>
        public static string NonWritableDataSettingsDirectory {
            get {
                return ResourceManager.GetString("NonWritableDataSettingsDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [1] The settings file storage directory specified in the application settings is not writable: D:\Projects\LorlaLia\Main\LorlaLia.UI.WPF\bin\Debug\DataFiles\.
        /// </summary>
        public static string NonWritableSettingsFileLocationDirectory {
            get {
                return ResourceManager.GetString("NonWritableSettingsFileLocationDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Occurance Grouping.
        /// </summary>
        public static string NoOccuranceGrouping {
            get {
                return ResourceManager.GetString("NoOccuranceGrouping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Panels.
        /// </summary>
        public static string NoPanels {
            get {
                return ResourceManager.GetString("NoPanels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Replacements Available.
        /// </summary>
        public static string NoReplacementsAvailable {
            get {
                return ResourceManager.GetString("NoReplacementsAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No report plug-ins were found in the application directory or in your data files directory..
        /// </summary>
        public static string NoReportPluginsWereFound {
            get {
                return ResourceManager.GetString("NoReportPluginsWereFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Rotation.
        /// </summary>
        public static string NoRotation {
            get {
                return ResourceManager.GetString("NoRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Startup Screen.
        /// </summary>
        public static string NoStartupScreen {
            get {
                return ResourceManager.GetString("NoStartupScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not all panels have been optimized.
        /// 
        ///Would you like to optimize them now before printing?.
        /// </summary>
        public static string NotAllPanelsHaveBeenOptimizedWouldYouLikeToOptimizeThemNowBeforePrinting {
            get {
                return ResourceManager.GetString("NotAllPanelsHaveBeenOptimizedWouldYouLikeToOptimizeThemNowBeforePrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note #1.
        /// </summary>
        public static string Note1 {
            get {
                return ResourceManager.GetString("Note1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note #2.
        /// </summary>
        public static string Note2 {
            get {
                return ResourceManager.GetString("Note2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note #3.
        /// </summary>
        public static string Note3 {
            get {
                return ResourceManager.GetString("Note3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note #4.
        /// </summary>
        public static string Note4 {
            get {
                return ResourceManager.GetString("Note4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough cells in the spreadsheet..
        /// </summary>
        public static string NotEnoughCells {
            get {
                return ResourceManager.GetString("NotEnoughCells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Happy With Optimization Results?.
        /// </summary>
        public static string NotHappyWithOptimizationResults {
            get {
                return ResourceManager.GetString("NotHappyWithOptimizationResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Set.
        /// </summary>
        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Num Sheets.
        /// </summary>
        public static string NumberOfSheets {
            get {
                return ResourceManager.GetString("NumberOfSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numbers.
        /// </summary>
        public static string Numbers {
            get {
                return ResourceManager.GetString("Numbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Num Units.
        /// </summary>
        public static string NumberUnits {
            get {
                return ResourceManager.GetString("NumberUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Occurances.
        /// </summary>
        public static string Occurances {
            get {
                return ResourceManager.GetString("Occurances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of.
        /// </summary>
        public static string of {
            get {
                return ResourceManager.GetString("of", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline Registration.
        /// </summary>
        public static string OfflineActivation {
            get {
                return ResourceManager.GetString("OfflineActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        public static string Offset {
            get {
                return ResourceManager.GetString("Offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One.
        /// </summary>
        public static string One {
            get {
                return ResourceManager.GetString("One", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 - 3 Employees.
        /// </summary>
        public static string OneToThreeEmployees {
            get {
                return ResourceManager.GetString("OneToThreeEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Available In Pro.
        /// </summary>
        public static string OnlyAvailableInPro {
            get {
                return ResourceManager.GetString("OnlyAvailableInPro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Available In Pro.
        /// </summary>
        public static string OnlyInPro {
            get {
                return ResourceManager.GetString("OnlyInPro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MC2.
        /// </summary>
        public static string Openmc2 {
            get {
                return ResourceManager.GetString("Openmc2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Diagram.
        /// </summary>
        public static string OptimizationDiagram {
            get {
                return ResourceManager.GetString("OptimizationDiagram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Layouts.
        /// </summary>
        public static string OptimizationLayouts {
            get {
                return ResourceManager.GetString("OptimizationLayouts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Level.
        /// </summary>
        public static string OptimizationLevel {
            get {
                return ResourceManager.GetString("OptimizationLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Method.
        /// </summary>
        public static string OptimizationMethod {
            get {
                return ResourceManager.GetString("OptimizationMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Settings.
        /// </summary>
        public static string OptimizationSettings {
            get {
                return ResourceManager.GetString("OptimizationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimize.
        /// </summary>
        public static string Optimize {
            get {
                return ResourceManager.GetString("Optimize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Sheets.
        /// </summary>
        public static string OptimizedSheets {
            get {
                return ResourceManager.GetString("OptimizedSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimizer.
        /// </summary>
        public static string Optimizer {
            get {
                return ResourceManager.GetString("Optimizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Piece Rotation.
        /// </summary>
        public static string OptimizerPieceRotation {
            get {
                return ResourceManager.GetString("OptimizerPieceRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimizer Settings.
        /// </summary>
        public static string OptimizerSettings {
            get {
                return ResourceManager.GetString("OptimizerSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimize Thickness.
        /// </summary>
        public static string OptimizeThickness {
            get {
                return ResourceManager.GetString("OptimizeThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other....
        /// </summary>
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Override blade thickness.
        /// </summary>
        public static string OverrideBladeThickness {
            get {
                return ResourceManager.GetString("OverrideBladeThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        public static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel.
        /// </summary>
        public static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Label should rotate relative to the longest side.
        /// </summary>
        public static string PanelLabelShouldRotateRelativeToTheLongestSide {
            get {
                return ResourceManager.GetString("PanelLabelShouldRotateRelativeToTheLongestSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Piece #{0} ({1}) Length does not meet minimum requirements.
        ///
        ///Please adjust Length to be a minimum of {2} {3}.
        /// </summary>
        public static string PanelLengthDoesNotMeetMinimumRequirements {
            get {
                return ResourceManager.GetString("PanelLengthDoesNotMeetMinimumRequirements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Material Tags.
        /// </summary>
        public static string PanelMaterialTags {
            get {
                return ResourceManager.GetString("PanelMaterialTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Name.
        /// </summary>
        public static string PanelName {
            get {
                return ResourceManager.GetString("PanelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panels.
        /// </summary>
        public static string Panels {
            get {
                return ResourceManager.GetString("Panels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Piece #{0} ({1}) Width does not meet minimum possible requirements.
        ///
        ///Please adjust Width to be a minimum of {2} {3}.
        /// </summary>
        public static string PanelWidthDoesNotMeetMinimumRequirements {
            get {
                return ResourceManager.GetString("PanelWidthDoesNotMeetMinimumRequirements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parent ID.
        /// </summary>
        public static string ParentID {
            get {
                return ResourceManager.GetString("ParentID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Part.
        /// </summary>
        public static string Part {
            get {
                return ResourceManager.GetString("Part", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pasted Piece.
        /// </summary>
        public static string PastedPiece {
            get {
                return ResourceManager.GetString("PastedPiece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste From Clipboard.
        /// </summary>
        public static string PasteFromClipboard {
            get {
                return ResourceManager.GetString("PasteFromClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please paste in or type the registration code that was sent to you when you purchased LorlaLia..
        /// </summary>
        public static string PasteTheRegistrationCode {
            get {
                return ResourceManager.GetString("PasteTheRegistrationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment Terms.
        /// </summary>
        public static string PaymentTerms {
            get {
                return ResourceManager.GetString("PaymentTerms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per.
        /// </summary>
        public static string Per {
            get {
                return ResourceManager.GetString("Per", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Cut.
        /// </summary>
        public static string PerCut {
            get {
                return ResourceManager.GetString("PerCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Foot.
        /// </summary>
        public static string PerFoot {
            get {
                return ResourceManager.GetString("PerFoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Whole Roll.
        /// </summary>
        public static string PerFullRoll {
            get {
                return ResourceManager.GetString("PerFullRoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Whole Sheet.
        /// </summary>
        public static string PerFullSheet {
            get {
                return ResourceManager.GetString("PerFullSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Inch.
        /// </summary>
        public static string PerInch {
            get {
                return ResourceManager.GetString("PerInch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Meter.
        /// </summary>
        public static string PerMeter {
            get {
                return ResourceManager.GetString("PerMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per mm..
        /// </summary>
        public static string perMMMeasure {
            get {
                return ResourceManager.GetString("perMMMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Roll.
        /// </summary>
        public static string PerRoll {
            get {
                return ResourceManager.GetString("PerRoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Sheet.
        /// </summary>
        public static string PerSheet {
            get {
                return ResourceManager.GetString("PerSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Sq.M..
        /// </summary>
        public static string perSQM {
            get {
                return ResourceManager.GetString("perSQM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Square Foot.
        /// </summary>
        public static string PerSquareFoot {
            get {
                return ResourceManager.GetString("PerSquareFoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per Square Inch.
        /// </summary>
        public static string PerSquareInch {
            get {
                return ResourceManager.GetString("PerSquareInch", resourceCulture);
            }
        }
    }
}
