namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        
        public static string EnsureItIsEnteredInCorrectly {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11324), resourceCulture); }
        }

        public static string EnsureThatAFileWithTheSameNameExists {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11381), resourceCulture); }
        }
        
        public static string EnteredValueIsNotTheCorrectDataType {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11454), resourceCulture); }
        }

        public static string EnterInYourReplacementSizes {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11525), resourceCulture); }
        }

        public static string EnterLicenseCode {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11580), resourceCulture); }
        }
        
        public static string Error {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11613), resourceCulture); }
        }

        public static string ErrorCheckingUpdateService {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11624), resourceCulture); }
        }
        
        public static string ErrorCreatingMainView {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11677), resourceCulture); }
        }
        
        public static string ErrorDeletingLinkedImage {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11720), resourceCulture); }
        }
        
        public static string ErrorExporting {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11769), resourceCulture); }
        }
        
        public static string ErrorExportingToDXF {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11798), resourceCulture); }
        }
        
        public static string ErrorExportingToPNG {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11837), resourceCulture); }
        }
        
        public static string ErrorGeneratingSummary {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11876), resourceCulture); }
        }
        
        public static string ErrorInPaste {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11921), resourceCulture); }
        }
        
        public static string ErrorLoading {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11946), resourceCulture); }
        }
        
        public static string ErrorLoadingAutoCompleteItems {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(11971), resourceCulture); }
        }
        
        public static string ErrorLoadingDashPatters {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12030), resourceCulture); }
        }
        
        public static string ErrorLoadingEdging {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12077), resourceCulture); }
        }
        
        public static string ErrorLoadingFonts {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12114), resourceCulture); }
        }
        
        public static string ErrorLoadingHardware {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12149), resourceCulture); }
        }
        
        public static string ErrorLoadingInputItemPlugins {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12190), resourceCulture); }
        }
        
        public static string ErrorLoadingLibraryItems {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12247), resourceCulture); }
        }
        
        public static string ErrorLoadingReportPlugins {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12296), resourceCulture); }
        }
        
        public static string ErrorLoadingSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12347), resourceCulture); }
        }
        
        public static string ErrorLoadingSettingsLocation {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12388), resourceCulture); }
        }
        
        public static string ErrorLoadingSheets {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12445), resourceCulture); }
        }
        
        public static string ErrorOpening {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12482), resourceCulture); }
        }
        
        public static string ErrorOptimizing {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12507), resourceCulture); }
        }
        
        public static string ErrorPrintingReport {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12538), resourceCulture); }
        }
        
        public static string ErrorRetrievingRegionalSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12577), resourceCulture); }
        }
        
        public static string ErrorSaving {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12640), resourceCulture); }
        }
        
        public static string ErrorSavingEdging {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12663), resourceCulture); }
        }
        
        public static string ErrorSavingSheets {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12698), resourceCulture); }
        }
        
        public static string Example {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12733), resourceCulture); }
        }

        public static string ExcludeEdgingThickness {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12748), resourceCulture); }
        }
        
        public static string ExcludeFirstRow {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12793), resourceCulture); }
        }
        
        public static string ExcludeTrimFromCuttingPrice {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12824), resourceCulture); }
        }
        
        public static string Exit {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12879), resourceCulture); }
        }
        
        public static string ExpandAll {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12888), resourceCulture); }
        }
        
        public static string Expected {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12907), resourceCulture); }
        }
        
        public static string ExperimentalExportWarning {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12924), resourceCulture); }
        }
        
        public static string Export {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12975), resourceCulture); }
        }
        
        public static string ExportAll {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(12988), resourceCulture); }
        }
        
        public static string ExportComplete {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13007), resourceCulture); }
        }
        
        public static string ExportCSV {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13036), resourceCulture); }
        }
        
        public static string ExportCurrent {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13055), resourceCulture); }
        }
        
        public static string ExportDelimeter {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13082), resourceCulture); }
        }
        
        public static string ExportEdgingToCSV {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13113), resourceCulture); }
        }
        
        public static string ExportError {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13148), resourceCulture); }
        }
        
        public static string ExportHardwareToCSV {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13171), resourceCulture); }
        }
        
        public static string ExportItemsFromCSV {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13210), resourceCulture); }
        }
        
        public static string ExportLayouts {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13247), resourceCulture); }
        }
        
        public static string ExportLibrary {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13274), resourceCulture); }
        }
        
        public static string ExportSheetToCSV {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13301), resourceCulture); }
        }
        
        public static string ExportToCSV {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13334), resourceCulture); }
        }
        
        public static string ExportToDXF {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13357), resourceCulture); }
        }
        
        public static string FailedRetryActivation {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13380), resourceCulture); }
        }
        
        public static string Fax {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13423), resourceCulture); }
        }
        
        public static string FaxNo {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13430), resourceCulture); }
        }
        
        public static string FaxNumber {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13441), resourceCulture); }
        }
        
        public static string FeetDecimalPrecision {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13460), resourceCulture); }
        }
        
        public static string FeetPrecision {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13501), resourceCulture); }
        }
        
        public static string Field {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13528), resourceCulture); }
        }
        
        public static string File {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13539), resourceCulture); }
        }
        
        public static string FileFormat {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13548), resourceCulture); }
        }
        
        public static string FileNotFound {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13569), resourceCulture); }
        }
        
        public static string FileSelectedNotValidFormat {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13594), resourceCulture); }
        }
        
        public static string FillColour {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13647), resourceCulture); }
        }
        
        public static string FilterBy {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13668), resourceCulture); }
        }
        
        public static string FilterByName {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13685), resourceCulture); }
        }
        
        public static string FilterCustomerList {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13710), resourceCulture);
            }
        }
        
        public static string FilterHardwareList {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13747), resourceCulture); }
        }
        
        public static string FilterLibrary {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13784), resourceCulture); }
        }
        
        public static string FilterMaterialsList {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13811), resourceCulture); }
        }
        
        public static string Finish {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13850), resourceCulture); }
        }
        
        public static string First {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13863), resourceCulture); }
        }
        
        public static string Flip {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13874), resourceCulture); }
        }
        
        public static string FolderIsMissing {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13883), resourceCulture); }
        }
        
        public static string FontColour {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13914), resourceCulture);
            }
        }
        
        public static string FontSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13935), resourceCulture); }
        }
        
        public static string Found {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13960), resourceCulture); }
        }
        
        public static string FourToNineEmployees {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(13971), resourceCulture); }
        }
        
        public static string FullSheetCost {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14010), resourceCulture); }
        }
        
        public static string FullSheetPrice {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14037), resourceCulture); }
        }
        
        public static string GeneralCompanyDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14066), resourceCulture);
            }
        }
        
        public static string GeneralSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14109), resourceCulture); }
        }
        
        public static string GeneralTextSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14140), resourceCulture); }
        }
        
        public static string GeneratedUsingLorlaLia {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14179), resourceCulture); }
        }
        
        public static string GeneratedUsingLorlaLiaShort {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14220), resourceCulture); }
        }
        
        public static string GenerateOfflineActivationRequest {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14271), resourceCulture); }
        }
        
        public static string Generic {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14336), resourceCulture); }
        }
        
        public static string GetLorlaLiaPro {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14351), resourceCulture);
            }
        }
        
        public static string GetRegistrationCode {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14376), resourceCulture); }
        }
        
        public static string GlassSupplier {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14415), resourceCulture); }
        }
        
        public static string Good {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14442), resourceCulture); }
        }
        
        public static string GPSCoords {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14451), resourceCulture); }
        }
        
        public static string Grain {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14470), resourceCulture); }
        }
        
        public static string GrainDirection {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14481), resourceCulture); }
        }
        
        public static string GrainFollowsLengthOfSheet {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14510), resourceCulture); }
        }
        
        public static string GrandTotal {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14561), resourceCulture); }
        }
        
        public static string GraniteOrMarbleSupplier {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14582), resourceCulture); }
        }
        
        public static string Green {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14629), resourceCulture); }
        }
        
        public static string GrooveLineColor {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14640), resourceCulture); }
        }
        
        public static string Grooves {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14671), resourceCulture); }
        }
        
        public static string GroovingLength1 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14686), resourceCulture); }
        }
        
        public static string GroovingLength2 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14717), resourceCulture); }
        }
        
        public static string GroovingLLWW {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14748), resourceCulture); }
        }
        
        public static string GroovingSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14773), resourceCulture); }
        }
        
        public static string GroovingWidth1 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14806), resourceCulture); }
        }
        
        public static string GroovingWidth2 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14835), resourceCulture); }
        }
        
        public static string Group {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14864), resourceCulture); }
        }
        
        public static string GroupAtBottom {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14875), resourceCulture); }
        }
        
        public static string GroupItemDetails {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14902), resourceCulture); }
        }
        
        public static string Hardware {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14935), resourceCulture); }
        }
        
        public static string HardwareItemDetails {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14952), resourceCulture); }
        }
        
        public static string HardwareItemList {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(14991), resourceCulture); }
        }
        
        public static string HardwareMaterials {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15024), resourceCulture); }
        }
        
        public static string HardwareMaterialTags {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15059), resourceCulture); }
        }
        
        public static string HardwareTypeDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15100), resourceCulture);
            }
        }
        
        public static string HardwareTypeNeedsToBeSet {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15139), resourceCulture); }
        }
        
        public static string HardwareTypes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15188), resourceCulture);
            }
        }
        
        public static string HardwareTypesManager {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15215), resourceCulture); }
        }
        
        public static string HasGrain {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15256), resourceCulture);
            }
        }
        
        public static string HeightIsGreaterThanTheSheetWidth {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15273), resourceCulture); }
        }
        
        public static string HeightIsLessThanTheMinimumHeight {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15338), resourceCulture); }
        }
        
        public static string HeightIsLessThanTheMinimumWidth {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15403), resourceCulture); }
        }
        
        public static string Help {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15466), resourceCulture); }
        }
        
        public static string Hex {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15475), resourceCulture);
            }
        }
        
        public static string HidePanelDimensionsThatDoNotFit {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15482), resourceCulture); }
        }
        
        public static string HingeHoles {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15545), resourceCulture); }
        }
        
        public static string Hobbyist {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15566), resourceCulture); }
        }
        
        public static string HoleLineColor {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15583), resourceCulture); }
        }
        
        public static string Holes {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15610), resourceCulture); }
        }
        
        public static string HolesAndGroovingTutorial {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15621), resourceCulture); }
        }
        
        public static string HoleSettings {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15670), resourceCulture); }
        }
        
        public static string HolesLength1 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15695), resourceCulture); }
        }
        
        public static string HolesLength2 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15720), resourceCulture); }
        }
        
        public static string HolesLLWW {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15745), resourceCulture); }
        }
        
        public static string HolesWidth1 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15764), resourceCulture); }
        }
        
        public static string HolesWidth2 {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15787), resourceCulture); }
        }
        
        public static string HowBigIsYourBusiness {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15810), resourceCulture); }
        }
        
        public static string HowDoesEdgingThicknessEffectYourPieceSize {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15851), resourceCulture); }
        }
        
        public static string HowDoI {
            get { return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15934), resourceCulture); }
        }
        
        public static string HowWouldYouLikeYourOptimizationLayoutsGrouped {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(15947), resourceCulture);
            }
        }
    }
}
