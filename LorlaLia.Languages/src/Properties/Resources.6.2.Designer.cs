namespace LorlaLia.Languages.Properties {
    using EncodedResources;
    
    public partial class Resources {
        
        public static string Save {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(29997), resourceCulture);
            }
        }
        
        public static string SaveAs {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30006), resourceCulture);
            }
        }
        
        public static string SaveAsPNG {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30019), resourceCulture);
            }
        }
        
        public static string SaveChanges {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30038), resourceCulture);
            }
        }
        
        public static string ScaleToFit {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30061), resourceCulture);
            }
        }
        
        public static string ScreenDiagrams {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30082), resourceCulture);
            }
        }
        
        public static string ScreenFontSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30111), resourceCulture);
            }
        }
        
        public static string ScreenLineFillSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30148), resourceCulture);
            }
        }
        
        public static string ScreenTextSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30193), resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30230), resourceCulture);
            }
        }
        
        public static string SelectaCustomer {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30243), resourceCulture);
            }
        }
        
        public static string SelectAHardwareType {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30274), resourceCulture);
            }
        }
        
        public static string SelectAMaterial {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30313), resourceCulture);
            }
        }
        
        public static string SelectAReportToPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30344), resourceCulture);
            }
        }
        
        public static string SelectedLayoutSummary {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30385), resourceCulture);
            }
        }
        
        public static string SelectedMaterial {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30428), resourceCulture);
            }
        }
        
        public static string SelectedMaterialSummary {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30461), resourceCulture);
            }
        }
        
        public static string SelectedPieces {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30508), resourceCulture);
            }
        }
        
        public static string SelectImage {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30537), resourceCulture);
            }
        }
        
        public static string SelectMaterialsToReplace {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30560), resourceCulture);
            }
        }
        
        public static string SelectTheHowYouWouldLikeToTrimYourSheetBeforeCutting {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30609), resourceCulture);
            }
        }
        
        public static string SelectTheLabelsYouWantToPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30714), resourceCulture);
            }
        }
        
        public static string SelectTheLabelYouWantToPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30773), resourceCulture);
            }
        }
        
        public static string SelectTheMeasurementType {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30830), resourceCulture);
            }
        }
        
        public static string SelectTheReplacementMaterialsBelow {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30879), resourceCulture);
            }
        }
        
        public static string SelectTheReportsYouWantToPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(30948), resourceCulture);
            }
        }
        
        public static string SelectTheReportYouWantToPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31009), resourceCulture);
            }
        }
        
        public static string SelectYourCurrencySettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31068), resourceCulture);
            }
        }
        
        public static string SelectYourImportDelimiterSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31121), resourceCulture);
            }
        }
        
        public static string SelectYourTextPreferences {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31188), resourceCulture);
            }
        }
        
        public static string SelectYourTheme {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31239), resourceCulture);
            }
        }
        
        public static string SellInFullSheets {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31270), resourceCulture);
            }
        }
        
        public static string SellPerFoot {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31303), resourceCulture);
            }
        }
        
        public static string SellPerInch {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31326), resourceCulture);
            }
        }
        
        public static string SellPerMeter {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31349), resourceCulture);
            }
        }
        
        public static string SellPerRoll {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31374), resourceCulture);
            }
        }
        
        public static string SellPerSquareFoot {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31397), resourceCulture);
            }
        }
        
        public static string SellPerSquareInch {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31432), resourceCulture);
            }
        }
        
        public static string SellPerSquareMeter {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31467), resourceCulture);
            }
        }
        
        public static string SellPerSquareUnit {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31504), resourceCulture);
            }
        }
        
        public static string SellPerSquareYard {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31539), resourceCulture);
            }
        }
        
        public static string SellPerUnit {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31574), resourceCulture);
            }
        }
        
        public static string SellPerYard {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31597), resourceCulture);
            }
        }
        
        public static string Semicolon {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31620), resourceCulture);
            }
        }
        
        public static string SendUsFeedback {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31639), resourceCulture);
            }
        }
        
        public static string Separator {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31668), resourceCulture);
            }
        }
        
        public static string SetDefault {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31687), resourceCulture);
            }
        }
        
        public static string SetDefaultPieceSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31708), resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31755), resourceCulture);
            }
        }
        
        public static string SettingsFileLocation {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31772), resourceCulture);
            }
        }
        
        public static string SettingsSelector {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31813), resourceCulture);
            }
        }
        
        public static string Sheet {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31846), resourceCulture);
            }
        }
        
        public static string SheetCutLength {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31857), resourceCulture);
            }
        }
        
        public static string SheetDetails {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31886), resourceCulture);
            }
        }
        
        public static string SheetDimentionFontSize {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31911), resourceCulture);
            }
        }
        
        public static string SheetGrain {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31956), resourceCulture);
            }
        }
        
        public static string SheetLength {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(31977), resourceCulture);
            }
        }
        
        public static string SheetLineThickness {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32000), resourceCulture);
            }
        }
        
        public static string SheetMaterial {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32037), resourceCulture);
            }
        }
        
        public static string SheetMaterialNeedsToBeSetIfYouWantToOptimizePieces {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32064), resourceCulture);
            }
        }
        
        public static string SheetMaterials {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32165), resourceCulture);
            }
        }
        
        public static string SheetMaterialSelector {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32194), resourceCulture);
            }
        }
        
        public static string SheetMaterialsManager {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32237), resourceCulture);
            }
        }
        
        public static string SheetPieces {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32280), resourceCulture);
            }
        }
        
        public static string Sheets {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32303), resourceCulture);
            }
        }
        
        public static string SheetSize {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32316), resourceCulture);
            }
        }
        
        public static string SheetsOfThisMaterial {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32335), resourceCulture);
            }
        }
        
        public static string SheetTrim {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32376), resourceCulture);
            }
        }
        
        public static string SheetTrimSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32395), resourceCulture);
            }
        }
        
        public static string SheetUtilizationGraph {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32430), resourceCulture);
            }
        }
        
        public static string SheetWastage {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32473), resourceCulture);
            }
        }
        
        public static string SheetWidth {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32498), resourceCulture);
            }
        }
        
        public static string ShortCut {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32519), resourceCulture);
            }
        }
        
        public static string ShortName {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32536), resourceCulture);
            }
        }
        
        public static string ShowEdging {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32555), resourceCulture);
            }
        }
        
        public static string ShowGrooving {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32576), resourceCulture);
            }
        }
        
        public static string ShowHoles {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32601), resourceCulture);
            }
        }
        
        public static string ShowPricingGraph {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32620), resourceCulture);
            }
        }
        
        public static string ShowProfit {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32653), resourceCulture);
            }
        }
        
        public static string ShowSheetUtilizationGraph {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32674), resourceCulture);
            }
        }
        
        public static string Signature {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32725), resourceCulture);
            }
        }
        
        public static string SimpleSetup {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32744), resourceCulture);
            }
        }
        
        public static string Simplified {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32767), resourceCulture);
            }
        }
        
        public static string SingleLabelsPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32788), resourceCulture);
            }
        }
        
        public static string SingleReportPrint {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32823), resourceCulture);
            }
        }
        
        public static string Size {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32858), resourceCulture);
            }
        }
        
        public static string SizeOfBusiness {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32867), resourceCulture);
            }
        }
        
        public static string SmallestAllowedLength {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32896), resourceCulture);
            }
        }
        
        public static string SmallestAllowedWidth {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32939), resourceCulture);
            }
        }
        
        public static string SomePiecesWereNotPlaced {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(32980), resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33027), resourceCulture);
            }
        }
        
        public static string Space {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33040), resourceCulture);
            }
        }
        
        public static string SpecifyPath {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33051), resourceCulture);
            }
        }
        
        public static string SQM {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33074), resourceCulture);
            }
        }
        
        public static string SquareFeet {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33081), resourceCulture);
            }
        }
        
        public static string SquareMeters {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33102), resourceCulture);
            }
        }
        
        public static string SquareUnits {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33127), resourceCulture);
            }
        }
        
        public static string SquareYards {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33150), resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33173), resourceCulture);
            }
        }
        
        public static string Step1 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33184), resourceCulture);
            }
        }
        
        public static string Step2 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33195), resourceCulture);
            }
        }
        
        public static string Step3 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33206), resourceCulture);
            }
        }
        
        public static string StillBattlingToRegisterClickHereToViewAVideoShowingYouHowToRegister {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33217), resourceCulture);
            }
        }
        
        public static string Subscribe {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33353), resourceCulture);
            }
        }
        
        public static string SubscribeNow {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33372), resourceCulture);
            }
        }
        
        public static string SubSheetMethod {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33397), resourceCulture);
            }
        }
        
        public static string SubSheetMethodA {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33426), resourceCulture);
            }
        }
        
        public static string SubSheetMethodB {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33457), resourceCulture);
            }
        }
        
        public static string SubSizeInput {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33488), resourceCulture);
            }
        }
        
        public static string SubTotal {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33513), resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33530), resourceCulture);
            }
        }
        
        public static string SuggestAFeature {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33545), resourceCulture);
            }
        }
        
        public static string Summary {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33576), resourceCulture);
            }
        }
        
        public static string SummarySettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33591), resourceCulture);
            }
        }
        
        public static string SuppliedSize {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33622), resourceCulture);
            }
        }
        
        public static string Supplier {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33647), resourceCulture);
            }
        }
        
        public static string SupplierWebsite {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33664), resourceCulture);
            }
        }
        
        public static string SwiftCode {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33695), resourceCulture);
            }
        }
        
        public static string Symbol {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33714), resourceCulture);
            }
        }
        
        public static string SymbolCentimeters {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33727), resourceCulture);
            }
        }
        
        public static string SymbolInches {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33762), resourceCulture);
            }
        }
        
        public static string SymbolInchesAlternate {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33787), resourceCulture);
            }
        }
        
        public static string SymbolMillimeters {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33830), resourceCulture);
            }
        }
        
        public static string SymbolPosition {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33865), resourceCulture);
            }
        }
        
        public static string Tab {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33894), resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33901), resourceCulture);
            }
        }
        
        public static string TagDetails {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33908), resourceCulture);
            }
        }
        
        public static string Tax {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33929), resourceCulture);
            }
        }
        
        public static string Tax1 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33936), resourceCulture);
            }
        }
        
        public static string Tax2 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33945), resourceCulture);
            }
        }
        
        public static string TaxAmount {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33954), resourceCulture);
            }
        }
        
        public static string TaxApply1 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33973), resourceCulture);
            }
        }
        
        public static string TaxApply2 {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(33992), resourceCulture);
            }
        }
        
        public static string TaxName {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34011), resourceCulture);
            }
        }
        
        public static string TaxPercentage {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34026), resourceCulture);
            }
        }
        
        public static string TaxSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34053), resourceCulture);
            }
        }
        
        public static string Tel {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34076), resourceCulture);
            }
        }
        
        public static string TenToNineteenEmployees {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34083), resourceCulture);
            }
        }
        
        public static string TextQualifier {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34128), resourceCulture);
            }
        }
        
        public static string TextSettings {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34155), resourceCulture);
            }
        }
        
        public static string TheCurrentJobHasUnsavedChangesWouldYouLikeToSaveThemNow {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34180), resourceCulture);
            }
        }
        
        public static string TheErrorIs {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34291), resourceCulture);
            }
        }
        
        public static string TheFile {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34312), resourceCulture);
            }
        }
        
        public static string TheFollowingColumnsAreUnrecognized {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34327), resourceCulture);
            }
        }
        
        public static string TheFollowingErrorOccuredonLine {
            get {
                return ResourceManager.GetString(StringDecoder.DecodeString(34396), resourceCulture);
            }
        }
    }
}
