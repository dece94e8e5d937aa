namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        
        public static string MassChange {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20706), resourceCulture);
            }
        }
        
        public static string MassChangePieceSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20727), resourceCulture);
            }
        }
        
        public static string MassChangePieceSettingsEdgingThickenss {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20774), resourceCulture);
            }
        }
        
        public static string MassChangePieceSettingsRotation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20851), resourceCulture);
            }
        }
        
        public static string MassChanges {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20914), resourceCulture);
            }
        }
        
        public static string MassMaterialChanger {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20937), resourceCulture);
            }
        }
        
        public static string MassMaterialReplacement {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20976), resourceCulture);
            }
        }
        
        public static string Material {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21023), resourceCulture);
            }
        }
        
        public static string MaterialCutLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21040), resourceCulture);
            }
        }
        
        public static string MaterialDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21075), resourceCulture);
            }
        }
        
        public static string MaterialError {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21106), resourceCulture);
            }
        }
        
        public static string MaterialLibrary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21133), resourceCulture);
            }
        }
        
        public static string MaterialName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21164), resourceCulture);
            }
        }
        
        public static string MaterialPieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21189), resourceCulture);
            }
        }
        
        public static string Materials {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21218), resourceCulture);
            }
        }
        
        public static string MaterialsLibrary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21237), resourceCulture);
            }
        }
        
        public static string MaterialSubSizes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21270), resourceCulture);
            }
        }
        
        public static string MaterialTag {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21303), resourceCulture);
            }
        }
        
        public static string MaterialTagExplanation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21326), resourceCulture);
            }
        }
        
        public static string MaterialTagPrompt {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21371), resourceCulture);
            }
        }
        
        public static string MaterialTags {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21406), resourceCulture);
            }
        }
        
        public static string MaterialWastage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21431), resourceCulture);
            }
        }
        
        public static string LorlaLiaCommunityEdition {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21462), resourceCulture);
            }
        }
        
        public static string LorlaLiaDataFilesBackup {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21507), resourceCulture);
            }
        }
        
        public static string LorlaLiaDocuments {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21550), resourceCulture);
            }
        }
        
        public static string LorlaLiaPro {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21581), resourceCulture);
            }
        }
        
        public static string LorlaLiaProfessionalEdition {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21600), resourceCulture);
            }
        }
        
        public static string LorlaLiaRelease {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21651), resourceCulture);
            }
        }
        
        public static string LorlaLiaWillStepYouThroughAFirstTimeSetup {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21678), resourceCulture);
            }
        }
        
        public static string Maximize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21757), resourceCulture);
            }
        }
        
        public static string MaxLicenseActivationsReached {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21774), resourceCulture);
            }
        }
        
        public static string MaxQuantity {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21831), resourceCulture);
            }
        }
        
        public static string MaxQuantityExplanation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21854), resourceCulture);
            }
        }
        
        public static string MaxSheetSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21899), resourceCulture);
            }
        }
        
        public static string MeasurementSelector {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21924), resourceCulture);
            }
        }
        
        public static string MeasurementType {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21963), resourceCulture);
            }
        }
        
        public static string MetalFabricator {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(21994), resourceCulture);
            }
        }
        
        public static string Method {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22025), resourceCulture);
            }
        }
        
        public static string Millimeters {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22038), resourceCulture);
            }
        }
        
        public static string MinimumPieceSizes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22061), resourceCulture);
            }
        }
        
        public static string MissingLibraryItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22096), resourceCulture);
            }
        }
        
        public static string MissingMaterials {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22135), resourceCulture);
            }
        }
        
        public static string MoreThanOneHundredEmployees {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22168), resourceCulture);
            }
        }
        
        public static string MoveDown {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22223), resourceCulture);
            }
        }
        
        public static string MoveOut {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22240), resourceCulture);
            }
        }
        
        public static string MoveUp {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22255), resourceCulture);
            }
        }
        
        public static string Multiple {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22268), resourceCulture);
            }
        }
        
        public static string MultipleLayouts {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22285), resourceCulture);
            }
        }
        
        public static string Multistage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22316), resourceCulture);
            }
        }
        
        public static string MultistageCutLengthFirst {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22337), resourceCulture);
            }
        }
        
        public static string MultistageCutWidthFirst {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22386), resourceCulture);
            }
        }
        
        public static string MultiStageLevels {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22433), resourceCulture);
            }
        }
        
        public static string NA {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22466), resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22471), resourceCulture);
            }
        }
        
        public static string NeedAtLeastOneInputPiece {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22480), resourceCulture);
            }
        }
        
        public static string NeedAtLeastOnePanel {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22529), resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22568), resourceCulture);
            }
        }
        
        public static string NewJob {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22575), resourceCulture);
            }
        }
        
        public static string NewOptimization {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22588), resourceCulture);
            }
        }
        
        public static string NewPieceDefaults {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22619), resourceCulture);
            }
        }
        
        public static string NewVersion {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22652), resourceCulture);
            }
        }
        
        public static string NewVersionAvailableClickHereToVisitTheDownloadPage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22673), resourceCulture);
            }
        }
        
        public static string NewVersionAvailableWouldYouLikeToVisitTheDownloadPage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22774), resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22881), resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22890), resourceCulture);
            }
        }
        
        public static string NoDataToDisplay {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22895), resourceCulture);
            }
        }
        
        public static string NoEdging {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22926), resourceCulture);
            }
        }
        
        public static string NoGrain {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22943), resourceCulture);
            }
        }
        
        public static string NoHardwareType {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22958), resourceCulture);
            }
        }
        
        public static string NoInputItemPluginsWereFound {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(22987), resourceCulture);
            }
        }
        
        public static string NoInputPieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23042), resourceCulture);
            }
        }
        
        public static string NoLongerExists {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23069), resourceCulture);
            }
        }
        
        public static string NoMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23098), resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23119), resourceCulture);
            }
        }
        
        public static string NoNegative {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23128), resourceCulture);
            }
        }
        
        public static string NonWritableDataSettingsDirectory {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23149), resourceCulture);
            }
        }
        
        public static string NonWritableSettingsFileLocationDirectory {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23214), resourceCulture);
            }
        }
        
        public static string NoOccuranceGrouping {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23295), resourceCulture);
            }
        }
        
        public static string NoPanels {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23334), resourceCulture);
            }
        }
        
        public static string NoReplacementsAvailable {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23351), resourceCulture);
            }
        }
        
        public static string NoReportPluginsWereFound {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23398), resourceCulture);
            }
        }
        
        public static string Normal {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23447), resourceCulture);
            }
        }
        
        public static string NoRotation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23460), resourceCulture);
            }
        }
        
        public static string NoStartupScreen {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23481), resourceCulture);
            }
        }
        
        public static string NotAllPanelsHaveBeenOptimizedWouldYouLikeToOptimizeThemNowBeforePrinting {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23512), resourceCulture);
            }
        }
        
        public static string Note {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23658), resourceCulture);
            }
        }
        
        public static string Note1 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23667), resourceCulture);
            }
        }
        
        public static string Note2 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23678), resourceCulture);
            }
        }
        
        public static string Note3 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23689), resourceCulture);
            }
        }
        
        public static string Note4 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23700), resourceCulture);
            }
        }
        
        public static string NotEnoughCells {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23711), resourceCulture);
            }
        }
        
        public static string Notes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23740), resourceCulture);
            }
        }
        
        public static string NotHappyWithOptimizationResults {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23751), resourceCulture);
            }
        }
        
        public static string NotSet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23814), resourceCulture);
            }
        }
        
        public static string NumberOfSheets {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23827), resourceCulture);
            }
        }
        
        public static string Numbers {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23856), resourceCulture);
            }
        }
        
        public static string NumberUnits {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23871), resourceCulture);
            }
        }
        
        public static string Occurances {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23894), resourceCulture);
            }
        }
        
        public static string of {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23915), resourceCulture);
            }
        }
        
        public static string OfflineActivation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23920), resourceCulture);
            }
        }
        
        public static string Offset {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23955), resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23968), resourceCulture);
            }
        }
        
        public static string One {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23973), resourceCulture);
            }
        }
        
        public static string OneToThreeEmployees {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(23980), resourceCulture);
            }
        }
        
        public static string OnlyAvailableInPro {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24019), resourceCulture);
            }
        }
        
        public static string OnlyInPro {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24056), resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24075), resourceCulture);
            }
        }
        
        public static string Openmc2 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24084), resourceCulture);
            }
        }
        
        public static string OptimizationDiagram {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24099), resourceCulture);
            }
        }
        
        public static string OptimizationLayouts {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24138), resourceCulture);
            }
        }
        
        public static string OptimizationLevel {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24177), resourceCulture);
            }
        }
        
        public static string OptimizationMethod {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24212), resourceCulture);
            }
        }
        
        public static string OptimizationSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24249), resourceCulture);
            }
        }
        
        public static string Optimize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24290), resourceCulture);
            }
        }
        
        public static string OptimizedSheets {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24307), resourceCulture);
            }
        }
        
        public static string Optimizer {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24338), resourceCulture);
            }
        }
        
        public static string OptimizerPieceRotation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24357), resourceCulture);
            }
        }
        
        public static string OptimizerSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24402), resourceCulture);
            }
        }
        
        public static string OptimizeThickness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24437), resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24472), resourceCulture);
            }
        }
        
        public static string Other {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24487), resourceCulture);
            }
        }
        
        public static string OverrideBladeThickness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24498), resourceCulture);
            }
        }
        
        public static string OverrideGlobalSheetTrim {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24543), resourceCulture);
            }
        }
        
        public static string Page {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24590), resourceCulture);
            }
        }
        
        public static string Panel {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24599), resourceCulture);
            }
        }
        
        public static string PanelLabelShouldRotateRelativeToTheLongestSide {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24610), resourceCulture);
            }
        }
        
        public static string PanelLengthDoesNotMeetMinimumRequirements {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24703), resourceCulture);
            }
        }
        
        public static string PanelMaterialTags {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24786), resourceCulture);
            }
        }
        
        public static string PanelName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24821), resourceCulture);
            }
        }
        
        public static string PanelNameAndGroupName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24840), resourceCulture);
            }
        }
        
        public static string Panels {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24883), resourceCulture);
            }
        }
        
        public static string PanelWidthDoesNotMeetMinimumRequirements {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24896), resourceCulture);
            }
        }
        
        public static string ParentID {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24977), resourceCulture);
            }
        }
        
        public static string Part {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(24994), resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25003), resourceCulture);
            }
        }
        
        public static string PastedPiece {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25014), resourceCulture);
            }
        }
        
        public static string PasteFromClipboard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25037), resourceCulture);
            }
        }
        
        public static string PasteTheRegistrationCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25074), resourceCulture);
            }
        }
        
        public static string PaymentTerms {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25123), resourceCulture);
            }
        }
        
        public static string Per {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25148), resourceCulture);
            }
        }
        
        public static string PerCut {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25155), resourceCulture);
            }
        }
        
        public static string PerFoot {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25168), resourceCulture);
            }
        }
        
        public static string PerFullRoll {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25183), resourceCulture);
            }
        }
        
        public static string PerFullSheet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25206), resourceCulture);
            }
        }
        
        public static string PerInch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25231), resourceCulture);
            }
        }
        
        public static string PerMeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25246), resourceCulture);
            }
        }
    }
}
