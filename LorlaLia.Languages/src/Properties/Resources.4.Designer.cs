namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        
        public static string HowWouldYouLikeYourPanelsLabeledOnThePrintOuts {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16038), resourceCulture);
            }
        }
        
        public static string HowWouldYouLikeYourPanelsLabeledOnTheScreen {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16131), resourceCulture);
            }
        }
        
        public static string IfSuccessfulOfflineActivation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16218), resourceCulture);
            }
        }
        
        public static string IgnoredItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16277), resourceCulture);
            }
        }
        
        public static string IgnoredItemsMessage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16302), resourceCulture);
            }
        }
        
        public static string IgnoreItem {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16341), resourceCulture);
            }
        }
        
        public static string ImageDoesntExist {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16362), resourceCulture);
            }
        }
        
        public static string ImageError {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16395), resourceCulture);
            }
        }
        
        public static string Images {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16416), resourceCulture);
            }
        }
        
        public static string ImperialMetric {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16429), resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16458), resourceCulture);
            }
        }
        
        public static string ImportCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16471), resourceCulture);
            }
        }
        
        public static string ImportCompleted {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16492), resourceCulture);
            }
        }
        
        public static string ImportCompletedSuccesfully {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16523), resourceCulture);
            }
        }
        
        public static string ImportCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16576), resourceCulture);
            }
        }
        
        public static string ImportEdgingFromCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16595), resourceCulture);
            }
        }
        
        public static string ImportError {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16634), resourceCulture);
            }
        }
        
        public static string ImportExport {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16657), resourceCulture);
            }
        }
        
        public static string ImportFailed {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16682), resourceCulture);
            }
        }
        
        public static string ImportFailedDuplicateEdgingNames {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16707), resourceCulture);
            }
        }
        
        public static string ImportFailedDuplicateMaterialsNames {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16772), resourceCulture);
            }
        }
        
        public static string ImportFromCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16843), resourceCulture);
            }
        }
        
        public static string ImportFromLorlaLia1File {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16870), resourceCulture);
            }
        }
        
        public static string ImportHardwareFromCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16913), resourceCulture);
            }
        }
        
        public static string ImportID {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16956), resourceCulture);
            }
        }
        
        public static string ImportItemsFromCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(16973), resourceCulture);
            }
        }
        
        public static string ImportLibrary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17010), resourceCulture);
            }
        }
        
        public static string ImportMaterialsFromCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17037), resourceCulture);
            }
        }
        
        public static string ImportSheetFromCSV {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17082), resourceCulture);
            }
        }
        
        public static string ImportSuccesful {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17119), resourceCulture);
            }
        }
        
        public static string InchesFeetDecimalPrecision {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17150), resourceCulture);
            }
        }
        
        public static string InchesSeparator {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17203), resourceCulture);
            }
        }
        
        public static string InchesSlashFeetPrecision {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17234), resourceCulture);
            }
        }
        
        public static string InchesSlashYardsPrecision {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17283), resourceCulture);
            }
        }
        
        public static string InchesYardsDecimalPrecision {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17334), resourceCulture);
            }
        }
        
        public static string IncludeEdgingThickness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17389), resourceCulture);
            }
        }
        
        public static string IncludeEdgingThicknessintoPieceSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17434), resourceCulture);
            }
        }
        
        public static string IncludeTextQualifieronExport {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17505), resourceCulture);
            }
        }
        
        public static string IncorrectNumberOfColumns {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17562), resourceCulture);
            }
        }
        
        public static string IndustryTypeInstructions {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17611), resourceCulture);
            }
        }
        
        public static string IndustryTypes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17660), resourceCulture);
            }
        }
        
        public static string InputItemList {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17687), resourceCulture);
            }
        }
        
        public static string InputItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17714), resourceCulture);
            }
        }
        
        public static string InputItemSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17735), resourceCulture);
            }
        }
        
        public static string InputItemsWillNotBeAvailable {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17770), resourceCulture);
            }
        }
        
        public static string InputItemTypeNotRecognized {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17827), resourceCulture);
            }
        }
        
        public static string InputPanel {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17880), resourceCulture);
            }
        }
        
        public static string InputPiece {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17901), resourceCulture);
            }
        }
        
        public static string InputPieceAdvancedDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17922), resourceCulture);
            }
        }
        
        public static string InputPieceDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(17973), resourceCulture);
            }
        }
        
        public static string InputPieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18008), resourceCulture);
            }
        }
        
        public static string InputStatistics {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18031), resourceCulture);
            }
        }
        
        public static string Installed {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18062), resourceCulture);
            }
        }
        
        public static string InvalidImage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18081), resourceCulture);
            }
        }
        
        public static string InvalidRegistration {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18106), resourceCulture);
            }
        }
        
        public static string InvalidResponseFile {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18145), resourceCulture);
            }
        }
        
        public static string InvalidSettingsFile {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18184), resourceCulture);
            }
        }
        
        public static string InvalidSettingsFileMessage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18223), resourceCulture);
            }
        }
        
        public static string Invoice {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18276), resourceCulture);
            }
        }
        
        public static string InvoiceDate {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18291), resourceCulture);
            }
        }
        
        public static string InvoiceFrom {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18314), resourceCulture);
            }
        }
        
        public static string InvoiceNumber {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18337), resourceCulture);
            }
        }
        
        public static string InvoiceTermsAndConditions {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18364), resourceCulture);
            }
        }
        
        public static string InvoiceTo {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18415), resourceCulture);
            }
        }
        
        public static string IPreferNotToSay {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18434), resourceCulture);
            }
        }
        
        public static string ISpeakLanguage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18465), resourceCulture);
            }
        }
        
        public static string ItemDefaults {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18494), resourceCulture);
            }
        }
        
        public static string Job {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18519), resourceCulture);
            }
        }
        
        public static string JobCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18526), resourceCulture);
            }
        }
        
        public static string JobCodeAutoGenerate {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18541), resourceCulture);
            }
        }
        
        public static string JobCodeCounter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18580), resourceCulture);
            }
        }
        
        public static string JobCodePrefix {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18609), resourceCulture);
            }
        }
        
        public static string JobCodeSuffix {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18636), resourceCulture);
            }
        }
        
        public static string JobCutLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18663), resourceCulture);
            }
        }
        
        public static string JobDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18688), resourceCulture);
            }
        }
        
        public static string JobInvoice {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18709), resourceCulture);
            }
        }
        
        public static string JobItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18730), resourceCulture);
            }
        }
        
        public static string JobLayout {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18747), resourceCulture);
            }
        }
        
        public static string JobNotes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18766), resourceCulture);
            }
        }
        
        public static string JobPieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18783), resourceCulture);
            }
        }
        
        public static string JobQuote {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18802), resourceCulture);
            }
        }
        
        public static string JobReference {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18819), resourceCulture);
            }
        }
        
        public static string JobSheets {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18844), resourceCulture);
            }
        }
        
        public static string JobSummary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18863), resourceCulture);
            }
        }
        
        public static string JobWastage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18884), resourceCulture);
            }
        }
        
        public static string JoinTheLorlaLiaCommunity {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18905), resourceCulture);
            }
        }
        
        public static string JustMe {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18950), resourceCulture);
            }
        }
        
        public static string KitchenDesignSoftware {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(18963), resourceCulture);
            }
        }
        
        public static string Kitchens {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19006), resourceCulture);
            }
        }
        
        public static string LetterL {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19023), resourceCulture);
            }
        }
        
        public static string Labeling {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19026), resourceCulture);
            }
        }
        
        public static string Labels {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19043), resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19056), resourceCulture);
            }
        }
        
        public static string LanguageSelector {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19073), resourceCulture);
            }
        }
        
        public static string Last {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19106), resourceCulture);
            }
        }
        
        public static string Layout {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19115), resourceCulture);
            }
        }
        
        public static string LayoutCutLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19128), resourceCulture);
            }
        }
        
        public static string LayoutDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19159), resourceCulture);
            }
        }
        
        public static string LayoutGrouping {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19186), resourceCulture);
            }
        }
        
        public static string LayoutSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19215), resourceCulture);
            }
        }
        
        public static string LayoutWasteage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19244), resourceCulture);
            }
        }
        
        public static string Length {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19273), resourceCulture);
            }
        }
        
        public static string LengthIsGreaterThanTheSheetLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19286), resourceCulture);
            }
        }
        
        public static string LengthWidthString {
            get {
                return ResourceManager.GetString("LengthWidthString", resourceCulture);
            }
        }
        
        public static string LetsGetStarted {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19353), resourceCulture);
            }
        }
        
        public static string Letters {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19382), resourceCulture);
            }
        }
        
        public static string Library {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19397), resourceCulture);
            }
        }
        
        public static string LibraryItem {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19412), resourceCulture);
            }
        }
        
        public static string LibraryItemName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19435), resourceCulture);
            }
        }
        
        public static string LibraryItemNameAlreadyExists {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19466), resourceCulture);
            }
        }
        
        public static string LibraryItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19523), resourceCulture);
            }
        }
        
        public static string LibraryManager {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19548), resourceCulture);
            }
        }
        
        public static string License {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19577), resourceCulture);
            }
        }
        
        public static string LicenseActivatedSuccessfully {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19592), resourceCulture);
            }
        }
        
        public static string LicenseActivation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19649), resourceCulture);
            }
        }
        
        public static string LicenseActivationInstruction {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19684), resourceCulture);
            }
        }
        
        public static string LicenseActivationSiteUnavailable {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19741), resourceCulture);
            }
        }
        
        public static string LicenseCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19806), resourceCulture);
            }
        }
        
        public static string LicenseDeactivated {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19829), resourceCulture);
            }
        }
        
        public static string LicenseDetailsIncorrect {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19866), resourceCulture);
            }
        }
        
        public static string LicensedTo {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19913), resourceCulture);
            }
        }
        
        public static string LicenseExpired {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19934), resourceCulture);
            }
        }
        
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(19963), resourceCulture);
            }
        }
        
        public static string LicenseInvalid {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20000), resourceCulture);
            }
        }
        
        public static string LicenseNumber {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20029), resourceCulture);
            }
        }
        
        public static string LimitedLibraryItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20056), resourceCulture);
            }
        }
        
        public static string LimitedLibraryItemsFull {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20095), resourceCulture);
            }
        }
        
        public static string LineColour {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20142), resourceCulture);
            }
        }
        
        public static string LineCost {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20163), resourceCulture);
            }
        }
        
        public static string LineFillSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20180), resourceCulture);
            }
        }
        
        public static string LinePrice {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20213), resourceCulture);
            }
        }
        
        public static string LineProfit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20232), resourceCulture);
            }
        }
        
        public static string LoadOfflineActivationRequest {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20253), resourceCulture);
            }
        }
        
        public static string LoadResponseFile {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20310), resourceCulture);
            }
        }
        
        public static string Low {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20343), resourceCulture);
            }
        }
        
        public static string Lowest {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20350), resourceCulture);
            }
        }
        
        public static string Machining {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20363), resourceCulture);
            }
        }
        
        public static string MachiningChargeApply {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20382), resourceCulture);
            }
        }
        
        public static string MachiningChargePrice {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20423), resourceCulture);
            }
        }
        
        public static string MachiningCost {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20464), resourceCulture);
            }
        }
        
        public static string MainViewError {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20491), resourceCulture);
            }
        }
        
        public static string MajorVersionUpdates {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20518), resourceCulture);
            }
        }
        
        public static string Manage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20557), resourceCulture);
            }
        }
        
        public static string ManageCustomers {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20570), resourceCulture);
            }
        }
        
        public static string ManageLibraryItems {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20601), resourceCulture);
            }
        }
        
        public static string Manufacturer {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20638), resourceCulture);
            }
        }
        
        public static string ManufacturingSoftware {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(20663), resourceCulture);
            }
        }
    }
}
