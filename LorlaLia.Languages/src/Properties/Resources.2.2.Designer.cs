namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        
        public static string EnsureItIsEnteredInCorrectly {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11311), resourceCulture);
            }
        }
        
        public static string EnsureThatAFileWithTheSameNameExists {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11368), resourceCulture);
            }
        }
        
        public static string EnteredValueIsNotTheCorrectDataType {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11441), resourceCulture);
            }
        }
        
        public static string EnterInYourReplacementSizes {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11512), resourceCulture);
            }
        }
        
        public static string EnterLicenseCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11567), resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11600), resourceCulture);
            }
        }
        
        public static string ErrorCheckingUpdateService {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11611), resourceCulture);
            }
        }
        
        public static string ErrorCreatingMainView {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11664), resourceCulture);
            }
        }
        
        public static string ErrorDeletingLinkedImage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11707), resourceCulture);
            }
        }
        
        public static string ErrorExporting {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11756), resourceCulture);
            }
        }
        
        public static string ErrorExportingToDXF {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11785), resourceCulture);
            }
        }
        
        public static string ErrorExportingToPNG {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11824), resourceCulture);
            }
        }
        
        public static string ErrorGeneratingSummary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11863), resourceCulture);
            }
        }
        
        public static string ErrorInPaste {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11908), resourceCulture);
            }
        }
        
        public static string ErrorLoading {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11933), resourceCulture);
            }
        }
        
        public static string ErrorLoadingAutoCompleteItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11958), resourceCulture);
            }
        }
        
        public static string ErrorLoadingDashPatters {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12017), resourceCulture);
            }
        }
        
        public static string ErrorLoadingEdging {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12064), resourceCulture);
            }
        }
        
        public static string ErrorLoadingFonts {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12101), resourceCulture);
            }
        }
        
        public static string ErrorLoadingHardware {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12136), resourceCulture);
            }
        }
        
        public static string ErrorLoadingInputItemPlugins {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12177), resourceCulture);
            }
        }
        
        public static string ErrorLoadingLibraryItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12234), resourceCulture);
            }
        }
        
        public static string ErrorLoadingReportPlugins {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12283), resourceCulture);
            }
        }
        
        public static string ErrorLoadingSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12334), resourceCulture);
            }
        }
        
        public static string ErrorLoadingSettingsLocation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12375), resourceCulture);
            }
        }
        
        public static string ErrorLoadingSheets {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12432), resourceCulture);
            }
        }
        
        public static string ErrorOpening {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12469), resourceCulture);
            }
        }
        
        public static string ErrorOptimizing {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12494), resourceCulture);
            }
        }
        
        public static string ErrorPrintingReport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12525), resourceCulture);
            }
        }
        
        public static string ErrorRetrievingRegionalSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12564), resourceCulture);
            }
        }
        
        public static string ErrorSaving {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12627), resourceCulture);
            }
        }
        
        public static string ErrorSavingEdging {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12650), resourceCulture);
            }
        }
        
        public static string ErrorSavingSheets {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12685), resourceCulture);
            }
        }
        
        public static string Example {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12720), resourceCulture);
            }
        }
        
        public static string ExcludeEdgingThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12735), resourceCulture);
            }
        }
        
        public static string ExcludeFirstRow {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12780), resourceCulture);
            }
        }
        
        public static string ExcludeTrimFromCuttingPrice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12811), resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12866), resourceCulture);
            }
        }
        
        public static string ExpandAll {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12875), resourceCulture);
            }
        }
        
        public static string Expected {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12894), resourceCulture);
            }
        }
        
        public static string ExperimentalExportWarning {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12911), resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12962), resourceCulture);
            }
        }
        
        public static string ExportAll {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12975), resourceCulture);
            }
        }
        
        public static string ExportComplete {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(12994), resourceCulture);
            }
        }
        
        public static string ExportCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13023), resourceCulture);
            }
        }
        
        public static string ExportCurrent {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13042), resourceCulture);
            }
        }
        
        public static string ExportDelimeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13069), resourceCulture);
            }
        }
        
        public static string ExportEdgingToCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13100), resourceCulture);
            }
        }
        
        public static string ExportError {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13135), resourceCulture);
            }
        }
        
        public static string ExportHardwareToCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13158), resourceCulture);
            }
        }
        
        public static string ExportItemsFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13197), resourceCulture);
            }
        }
        
        public static string ExportLayouts {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13234), resourceCulture);
            }
        }
        
        public static string ExportLibrary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13261), resourceCulture);
            }
        }
        
        public static string ExportSheetToCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13288), resourceCulture);
            }
        }
        
        public static string ExportToCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13321), resourceCulture);
            }
        }
        
        public static string ExportToDXF {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13344), resourceCulture);
            }
        }
        
        public static string FailedRetryActivation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13367), resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13410), resourceCulture);
            }
        }
        
        public static string FaxNo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13417), resourceCulture);
            }
        }
        
        public static string FaxNumber {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13428), resourceCulture);
            }
        }
        
        public static string FeetDecimalPrecision {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13447), resourceCulture);
            }
        }
        
        public static string FeetPrecision {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13488), resourceCulture);
            }
        }
        
        public static string Field {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13515), resourceCulture);
            }
        }
        
        public static string File {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13526), resourceCulture);
            }
        }
        
        public static string FileFormat {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13535), resourceCulture);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13556), resourceCulture);
            }
        }
        
        public static string FillColour {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13581), resourceCulture);
            }
        }
        
        public static string FilterBy {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13602), resourceCulture);
            }
        }
        
        public static string FilterByName {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13619), resourceCulture);
            }
        }
        
        public static string FilterCustomerList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13644), resourceCulture);
            }
        }
        
        public static string FilterHardwareList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13681), resourceCulture);
            }
        }
        
        public static string FilterLibrary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13718), resourceCulture);
            }
        }
        
        public static string FilterMaterialsList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13745), resourceCulture);
            }
        }
        
        public static string Finish {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13784), resourceCulture);
            }
        }
        
        public static string First {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13797), resourceCulture);
            }
        }
        
        public static string Flip {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13808), resourceCulture);
            }
        }
        
        public static string FolderIsMissing {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13817), resourceCulture);
            }
        }
        
        public static string FontColour {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13848), resourceCulture);
            }
        }
        
        public static string FontSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13869), resourceCulture);
            }
        }
        
        public static string Found {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13894), resourceCulture);
            }
        }
        
        public static string FourToNineEmployees {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13905), resourceCulture);
            }
        }
        
        public static string FullSheetCost {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13944), resourceCulture);
            }
        }
        
        public static string FullSheetPrice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(13971), resourceCulture);
            }
        }
        
        public static string GeneralCompanyDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14000), resourceCulture);
            }
        }
        
        public static string GeneralSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14043), resourceCulture);
            }
        }
        
        public static string GeneralTextSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14074), resourceCulture);
            }
        }
        
        public static string GeneratedUsingLorlaLia {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14113), resourceCulture);
            }
        }
        
        public static string GeneratedUsingLorlaLiaShort {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14154), resourceCulture);
            }
        }
        
        public static string GenerateOfflineActivationRequest {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14205), resourceCulture);
            }
        }
        
        public static string Generic {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14270), resourceCulture);
            }
        }
        
        public static string GetLorlaLiaPro {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14285), resourceCulture);
            }
        }
        
        public static string GetRegistrationCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14310), resourceCulture);
            }
        }
        
        public static string GlassSupplier {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14349), resourceCulture);
            }
        }
        
        public static string Good {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14376), resourceCulture);
            }
        }
        
        public static string GPSCoords {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14385), resourceCulture);
            }
        }
        
        public static string Grain {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14404), resourceCulture);
            }
        }
        
        public static string GrainDirection {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14415), resourceCulture);
            }
        }
        
        public static string GrainFollowsLengthOfSheet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14444), resourceCulture);
            }
        }
        
        public static string GrandTotal {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14495), resourceCulture);
            }
        }
        
        public static string GraniteOrMarbleSupplier {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14516), resourceCulture);
            }
        }
        
        public static string Green {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14563), resourceCulture);
            }
        }
        
        public static string GrooveLineColor {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14574), resourceCulture);
            }
        }
        
        public static string Grooves {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14605), resourceCulture);
            }
        }
        
        public static string GroovingLength1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14620), resourceCulture);
            }
        }
        
        public static string GroovingLength2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14651), resourceCulture);
            }
        }
        
        public static string GroovingLLWW {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14682), resourceCulture);
            }
        }
        
        public static string GroovingSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14707), resourceCulture);
            }
        }
        
        public static string GroovingWidth1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14740), resourceCulture);
            }
        }
        
        public static string GroovingWidth2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14769), resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14798), resourceCulture);
            }
        }
        
        public static string GroupAtBottom {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14809), resourceCulture);
            }
        }
        
        public static string GroupItemDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14836), resourceCulture);
            }
        }
        
        public static string Hardware {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14869), resourceCulture);
            }
        }
        
        public static string HardwareItemDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14886), resourceCulture);
            }
        }
        
        public static string HardwareItemList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14925), resourceCulture);
            }
        }
        
        public static string HardwareMaterials {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14958), resourceCulture);
            }
        }
        
        public static string HardwareMaterialTags {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(14993), resourceCulture);
            }
        }
        
        public static string HardwareTypeDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15034), resourceCulture);
            }
        }
        
        public static string HardwareTypeNeedsToBeSet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15073), resourceCulture);
            }
        }
        
        public static string HardwareTypes {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15122), resourceCulture);
            }
        }
        
        public static string HardwareTypesManager {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15149), resourceCulture);
            }
        }
        
        public static string HasGrain {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15190), resourceCulture);
            }
        }
        
        public static string HeightIsGreaterThanTheSheetWidth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15207), resourceCulture);
            }
        }
        
        public static string HeightIsLessThanTheMinimumHeight {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15272), resourceCulture);
            }
        }
        
        public static string HeightIsLessThanTheMinimumWidth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15337), resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15400), resourceCulture);
            }
        }
        
        public static string Hex {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15409), resourceCulture);
            }
        }
        
        public static string HidePanelDimensionsThatDoNotFit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15416), resourceCulture);
            }
        }
        
        public static string HingeHoles {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15479), resourceCulture);
            }
        }
        
        public static string Hobbyist {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15500), resourceCulture);
            }
        }
        
        public static string HoleLineColor {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15517), resourceCulture);
            }
        }
        
        public static string Holes {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15544), resourceCulture);
            }
        }
        
        public static string HolesAndGroovingTutorial {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15555), resourceCulture);
            }
        }
        
        public static string HoleSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15604), resourceCulture);
            }
        }
        
        public static string HolesLength1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15629), resourceCulture);
            }
        }
        
        public static string HolesLength2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15654), resourceCulture);
            }
        }
        
        public static string HolesLLWW {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15679), resourceCulture);
            }
        }
        
        public static string HolesWidth1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15698), resourceCulture);
            }
        }
        
        public static string HolesWidth2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15721), resourceCulture);
            }
        }
        
        public static string HowBigIsYourBusiness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15744), resourceCulture);
            }
        }
        
        public static string HowDoesEdgingThicknessEffectYourPieceSize {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15785), resourceCulture);
            }
        }
        
        public static string HowDoI {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15868), resourceCulture);
            }
        }
        
        public static string HowWouldYouLikeYourOptimizationLayoutsGrouped {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15881), resourceCulture);
            }
        }
        
        public static string HowWouldYouLikeYourPanelsLabeledOnThePrintOuts {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(15972), resourceCulture);
            }
        }
    }
}
