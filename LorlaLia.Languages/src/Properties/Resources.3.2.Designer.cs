namespace LorlaLia.Languages.Properties {
    
    
    public partial class Resources {
        
        public static string HowWouldYouLikeYourPanelsLabeledOnTheScreen {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16065), resourceCulture);
            }
        }
        
        public static string IfSuccessfulOfflineActivation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16152), resourceCulture);
            }
        }
        
        public static string IgnoreItem {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16211), resourceCulture);
            }
        }
        
        public static string ImageDoesntExist {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16232), resourceCulture);
            }
        }
        
        public static string ImageError {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16265), resourceCulture);
            }
        }
        
        public static string Images {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16286), resourceCulture);
            }
        }
        
        public static string ImperialMetric {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16299), resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16328), resourceCulture);
            }
        }
        
        public static string ImportCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16341), resourceCulture);
            }
        }
        
        public static string ImportCompleted {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16362), resourceCulture);
            }
        }
        
        public static string ImportCompletedSuccesfully {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16393), resourceCulture);
            }
        }
        
        public static string ImportCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16446), resourceCulture);
            }
        }
        
        public static string ImportEdgingFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16465), resourceCulture);
            }
        }
        
        public static string ImportError {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16504), resourceCulture);
            }
        }
        
        public static string ImportExport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16527), resourceCulture);
            }
        }
        
        public static string ImportFailed {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16552), resourceCulture);
            }
        }
        
        public static string ImportFailedDuplicateEdgingNames {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16577), resourceCulture);
            }
        }
        
        public static string ImportFailedDuplicateMaterialsNames {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16642), resourceCulture);
            }
        }
        
        public static string ImportFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16713), resourceCulture);
            }
        }
        
        public static string ImportFromLorlaLia1File {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16740), resourceCulture);
            }
        }
        
        public static string ImportHardwareFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16783), resourceCulture);
            }
        }
        
        public static string ImportID {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16826), resourceCulture);
            }
        }
        
        public static string ImportItemsFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16843), resourceCulture);
            }
        }
        
        public static string ImportLibrary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16880), resourceCulture);
            }
        }
        
        public static string ImportMaterialsFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16907), resourceCulture);
            }
        }
        
        public static string ImportSheetFromCSV {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16952), resourceCulture);
            }
        }
        
        public static string ImportSuccesful {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(16989), resourceCulture);
            }
        }
        
        public static string InchesFeetDecimalPrecision {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17020), resourceCulture);
            }
        }
        
        public static string InchesSeparator {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17073), resourceCulture);
            }
        }
        
        public static string InchesSlashFeetPrecision {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17104), resourceCulture);
            }
        }
        
        public static string InchesSlashYardsPrecision {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17153), resourceCulture);
            }
        }
        
        public static string InchesYardsDecimalPrecision {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17204), resourceCulture);
            }
        }
        
        public static string IncludeEdgingThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17259), resourceCulture);
            }
        }
        
        public static string IncludeEdgingThicknessintoPieceSize {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17304), resourceCulture);
            }
        }
        
        public static string IncludeTextQualifieronExport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17375), resourceCulture);
            }
        }
        
        public static string IncorrectNumberOfColumns {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17432), resourceCulture);
            }
        }
        
        public static string IndustryTypeInstructions {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17481), resourceCulture);
            }
        }
        
        public static string IndustryTypes {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17530), resourceCulture);
            }
        }
        
        public static string InputItemList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17557), resourceCulture);
            }
        }
        
        public static string InputItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17584), resourceCulture);
            }
        }
        
        public static string InputItemSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17605), resourceCulture);
            }
        }
        
        public static string InputItemsWillNotBeAvailable {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17640), resourceCulture);
            }
        }
        
        public static string InputItemTypeNotRecognized {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17697), resourceCulture);
            }
        }
        
        public static string InputPanel {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17750), resourceCulture);
            }
        }
        
        public static string InputPiece {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17771), resourceCulture);
            }
        }
        
        public static string InputPieceAdvancedDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17792), resourceCulture);
            }
        }
        
        public static string InputPieceDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17843), resourceCulture);
            }
        }
        
        public static string InputPieces {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17878), resourceCulture);
            }
        }
        
        public static string InputStatistics {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17901), resourceCulture);
            }
        }
        
        public static string Installed {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17932), resourceCulture);
            }
        }
        
        public static string InvalidImage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17951), resourceCulture);
            }
        }
        
        public static string InvalidRegistration {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(17976), resourceCulture);
            }
        }
        
        public static string InvalidResponseFile {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18015), resourceCulture);
            }
        }
        
        public static string InvalidSettingsFile {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18054), resourceCulture);
            }
        }
        
        public static string InvalidSettingsFileMessage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18093), resourceCulture);
            }
        }
        
        public static string Invoice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18146), resourceCulture);
            }
        }
        
        public static string InvoiceDate {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18161), resourceCulture);
            }
        }
        
        public static string InvoiceFrom {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18184), resourceCulture);
            }
        }
        
        public static string InvoiceNumber {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18207), resourceCulture);
            }
        }
        
        public static string InvoiceTo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18234), resourceCulture);
            }
        }
        
        public static string IPreferNotToSay {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18253), resourceCulture);
            }
        }
        
        public static string ISpeakLanguage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18284), resourceCulture);
            }
        }
        
        public static string ItemDefaults {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18313), resourceCulture);
            }
        }
        
        public static string Job {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18338), resourceCulture);
            }
        }
        
        public static string JobCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18345), resourceCulture);
            }
        }
        
        public static string JobCodeAutoGenerate {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18360), resourceCulture);
            }
        }
        
        public static string JobCodeCounter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18399), resourceCulture);
            }
        }
        
        public static string JobCodePrefix {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18428), resourceCulture);
            }
        }
        
        public static string JobCodeSuffix {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18455), resourceCulture);
            }
        }
        
        public static string JobCutLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18482), resourceCulture);
            }
        }
        
        public static string JobDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18507), resourceCulture);
            }
        }
        
        public static string JobInvoice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18528), resourceCulture);
            }
        }
        
        public static string JobItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18549), resourceCulture);
            }
        }
        
        public static string JobLayout {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18566), resourceCulture);
            }
        }
        
        public static string JobNotes {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18585), resourceCulture);
            }
        }
        
        public static string JobPieces {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18602), resourceCulture);
            }
        }
        
        public static string JobQuote {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18621), resourceCulture);
            }
        }
        
        public static string JobReference {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18638), resourceCulture);
            }
        }
        
        public static string JobSheets {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18663), resourceCulture);
            }
        }
        
        public static string JobSummary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18682), resourceCulture);
            }
        }
        
        public static string JobWastage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18703), resourceCulture);
            }
        }
        
        public static string JoinTheLorlaLiaCommunity {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18724), resourceCulture);
            }
        }
        
        public static string JustMe {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18769), resourceCulture);
            }
        }
        
        public static string KitchenDesignSoftware {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18782), resourceCulture);
            }
        }
        
        public static string Kitchens {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18825), resourceCulture);
            }
        }
        
        public static string LabelText {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18842), resourceCulture);
            }
        }
        
        public static string Labeling {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18845), resourceCulture);
            }
        }
        
        public static string Labels {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18862), resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18875), resourceCulture);
            }
        }
        
        public static string LanguageSelector {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18892), resourceCulture);
            }
        }
        
        public static string Last {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18925), resourceCulture);
            }
        }
        
        public static string Layout {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18934), resourceCulture);
            }
        }
        
        public static string LayoutCutLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18947), resourceCulture);
            }
        }
        
        public static string LayoutDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(18978), resourceCulture);
            }
        }
        
        public static string LayoutGrouping {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19005), resourceCulture);
            }
        }
        
        public static string LayoutSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19034), resourceCulture);
            }
        }
        
        public static string LayoutWasteage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19063), resourceCulture);
            }
        }
        
        public static string Length {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19092), resourceCulture);
            }
        }
        
        public static string LengthIsGreaterThanTheSheetLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19105), resourceCulture);
            }
        }
        
        public static string LetsGetStarted {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19172), resourceCulture);
            }
        }
        
        public static string Letters {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19201), resourceCulture);
            }
        }
        
        public static string Library {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19216), resourceCulture);
            }
        }
        
        public static string LibraryItem {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19231), resourceCulture);
            }
        }
        
        public static string LibraryItemName {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19254), resourceCulture);
            }
        }
        
        public static string LibraryItemNameAlreadyExists {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19285), resourceCulture);
            }
        }
        
        public static string LibraryItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19342), resourceCulture);
            }
        }
        
        public static string LibraryManager {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19367), resourceCulture);
            }
        }
        
        public static string License {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19396), resourceCulture);
            }
        }
        
        public static string LicenseActivatedSuccessfully {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19411), resourceCulture);
            }
        }
        
        public static string LicenseActivation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19468), resourceCulture);
            }
        }
        
        public static string LicenseActivationInstruction {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19503), resourceCulture);
            }
        }
        
        public static string LicenseActivationSiteUnavailable {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19560), resourceCulture);
            }
        }
        
        public static string LicenseCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19625), resourceCulture);
            }
        }
        
        public static string LicenseDeactivated {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19648), resourceCulture);
            }
        }
        
        public static string LicenseDetailsIncorrect {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19685), resourceCulture);
            }
        }
        
        public static string LicensedTo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19732), resourceCulture);
            }
        }
        
        public static string LicenseExpired {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19753), resourceCulture);
            }
        }
        
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19782), resourceCulture);
            }
        }
        
        public static string LicenseInvalid {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19819), resourceCulture);
            }
        }
        
        public static string LicenseNumber {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19848), resourceCulture);
            }
        }
        
        public static string LimitedLibraryItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19875), resourceCulture);
            }
        }
        
        public static string LimitedLibraryItemsFull {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19914), resourceCulture);
            }
        }
        
        public static string LineColour {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19961), resourceCulture);
            }
        }
        
        public static string LineCost {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19982), resourceCulture);
            }
        }
        
        public static string LineFillSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(19999), resourceCulture);
            }
        }
        
        public static string LinePrice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20032), resourceCulture);
            }
        }
        
        public static string LineProfit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20051), resourceCulture);
            }
        }
        
        public static string LoadOfflineActivationRequest {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20072), resourceCulture);
            }
        }
        
        public static string LoadResponseFile {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20129), resourceCulture);
            }
        }
        
        public static string Low {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20162), resourceCulture);
            }
        }
        
        public static string Lowest {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20169), resourceCulture);
            }
        }
        
        public static string Machining {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20182), resourceCulture);
            }
        }
        
        public static string MachiningChargeApply {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20201), resourceCulture);
            }
        }
        
        public static string MachiningChargePrice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20242), resourceCulture);
            }
        }
        
        public static string MachiningCost {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20283), resourceCulture);
            }
        }
        
        public static string MainViewError {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20310), resourceCulture);
            }
        }
        
        public static string MajorVersionUpdates {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20337), resourceCulture);
            }
        }
        
        public static string Manage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20376), resourceCulture);
            }
        }
        
        public static string ManageCustomers {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20389), resourceCulture);
            }
        }

        public static string ManageLibraryItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20420), resourceCulture);
            }
        }
        
        public static string Manufacturer {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20457), resourceCulture);
            }
        }
        
        public static string ManufacturingSoftware {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20482), resourceCulture);
            }
        }
        
        public static string MassChange {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20525), resourceCulture);
            }
        }
        
        public static string MassChangePieceSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20546), resourceCulture);
            }
        }
        
        public static string MassChangePieceSettingsEdgingThickenss {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20593), resourceCulture);
            }
        }
        
        public static string MassChangePieceSettingsRotation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(20670), resourceCulture);
            }
        }
    }
}
