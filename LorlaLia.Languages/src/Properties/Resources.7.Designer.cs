namespace LorlaLia.Languages.Properties {
    
    
    public partial class Resources {
        
        public static string RollLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30030), resourceCulture);
            }
        }
        
        public static string RotateIfNoGrain {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30051), resourceCulture);
            }
        }
        
        public static string RotateLayout {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30082), resourceCulture);
            }
        }
        
        public static string RotateRegardlessofGrain {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30107), resourceCulture);
            }
        }
        
        public static string RoutedPropertyChangingEventArgs_CancelSet_InvalidOperation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30154), resourceCulture);
            }
        }
        
        public static string RunOptimizer {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30271), resourceCulture);
            }
        }
        
        public static string SingleLetter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30296), resourceCulture);
            }
        }
        
        public static string SameAsMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30299), resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30328), resourceCulture);
            }
        }
        
        public static string SaveAs {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30337), resourceCulture);
            }
        }
        
        public static string SaveAsPNG {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30350), resourceCulture);
            }
        }
        
        public static string SaveChanges {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30369), resourceCulture);
            }
        }
        
        public static string ScaleToFit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30392), resourceCulture);
            }
        }
        
        public static string ScreenDiagrams {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30413), resourceCulture);
            }
        }
        
        public static string ScreenFontSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30442), resourceCulture);
            }
        }
        
        public static string ScreenLineFillSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30479), resourceCulture);
            }
        }
        
        public static string ScreenTextSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30524), resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30561), resourceCulture);
            }
        }
        
        public static string SelectaCustomer {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30574), resourceCulture);
            }
        }
        
        public static string SelectAHardwareType {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30605), resourceCulture);
            }
        }
        
        public static string SelectAMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30644), resourceCulture);
            }
        }
        
        public static string SelectAReportToPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30675), resourceCulture);
            }
        }
        
        public static string SelectedLayoutSummary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30716), resourceCulture);
            }
        }
        
        public static string SelectedMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30759), resourceCulture);
            }
        }
        
        public static string SelectedMaterialSummary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30792), resourceCulture);
            }
        }
        
        public static string SelectedPieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30839), resourceCulture);
            }
        }
        
        public static string SelectImage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30868), resourceCulture);
            }
        }
        
        public static string SelectMaterialsToReplace {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30891), resourceCulture);
            }
        }
        
        public static string SelectTheHowYouWouldLikeToTrimYourSheetBeforeCutting {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(30940), resourceCulture);
            }
        }
        
        public static string SelectTheLabelsYouWantToPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31045), resourceCulture);
            }
        }
        
        public static string SelectTheLabelYouWantToPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31104), resourceCulture);
            }
        }
        
        public static string SelectTheMeasurementType {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31161), resourceCulture);
            }
        }
        
        public static string SelectTheReplacementMaterialsBelow {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31210), resourceCulture);
            }
        }
        
        public static string SelectTheReportsYouWantToPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31279), resourceCulture);
            }
        }
        
        public static string SelectTheReportYouWantToPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31340), resourceCulture);
            }
        }
        
        public static string SelectYourCurrencySettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31399), resourceCulture);
            }
        }
        
        public static string SelectYourImportDelimiterSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31452), resourceCulture);
            }
        }
        
        public static string SelectYourTextPreferences {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31519), resourceCulture);
            }
        }
        
        public static string SelectYourTheme {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31570), resourceCulture);
            }
        }
        
        public static string SellInFullSheets {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31601), resourceCulture);
            }
        }
        
        public static string SellPerFoot {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31634), resourceCulture);
            }
        }
        
        public static string SellPerInch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31657), resourceCulture);
            }
        }
        
        public static string SellPerMeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31680), resourceCulture);
            }
        }
        
        public static string SellPerRoll {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31705), resourceCulture);
            }
        }
        
        public static string SellPerSquareFoot {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31728), resourceCulture);
            }
        }
        
        public static string SellPerSquareInch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31763), resourceCulture);
            }
        }
        
        public static string SellPerSquareMeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31798), resourceCulture);
            }
        }
        
        public static string SellPerSquareUnit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31835), resourceCulture);
            }
        }
        
        public static string SellPerSquareYard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31870), resourceCulture);
            }
        }
        
        public static string SellPerUnit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31905), resourceCulture);
            }
        }
        
        public static string SellPerYard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31928), resourceCulture);
            }
        }
        
        public static string Semicolon {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31951), resourceCulture);
            }
        }
        
        public static string SendUsFeedback {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31970), resourceCulture);
            }
        }
        
        public static string Separator {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(31999), resourceCulture);
            }
        }
        
        public static string SetDefault {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32018), resourceCulture);
            }
        }
        
        public static string SetDefaultPieceSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32039), resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32086), resourceCulture);
            }
        }
        
        public static string SettingsFileLocation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32103), resourceCulture);
            }
        }
        
        public static string SettingsSelector {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32144), resourceCulture);
            }
        }
        
        public static string Sheet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32177), resourceCulture);
            }
        }
        
        public static string SheetCutLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32188), resourceCulture);
            }
        }
        
        public static string SheetDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32217), resourceCulture);
            }
        }
        
        public static string SheetDimentionFontSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32242), resourceCulture);
            }
        }
        
        public static string SheetGrain {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32287), resourceCulture);
            }
        }
        
        public static string SheetLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32308), resourceCulture);
            }
        }
        
        public static string SheetLineThickness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32331), resourceCulture);
            }
        }
        
        public static string SheetMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32368), resourceCulture);
            }
        }
        
        public static string SheetMaterialNeedsToBeSetIfYouWantToOptimizePieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32395), resourceCulture);
            }
        }
        
        public static string SheetMaterials {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32496), resourceCulture);
            }
        }
        
        public static string SheetMaterialSelector {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32525), resourceCulture);
            }
        }
        
        public static string SheetMaterialsManager {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32568), resourceCulture);
            }
        }
        
        public static string SheetPieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32611), resourceCulture);
            }
        }
        
        public static string Sheets {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32634), resourceCulture);
            }
        }
        
        public static string SheetSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32647), resourceCulture);
            }
        }
        
        public static string SheetsOfThisMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32666), resourceCulture);
            }
        }
        
        public static string SheetTrim {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32707), resourceCulture);
            }
        }
        
        public static string SheetTrimBottom {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32726), resourceCulture);
            }
        }
        
        public static string SheetTrimLeft {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32757), resourceCulture);
            }
        }
        
        public static string SheetTrimRight {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32784), resourceCulture);
            }
        }
        
        public static string SheetTrimSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32813), resourceCulture);
            }
        }
        
        public static string SheetTrimTop {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32848), resourceCulture);
            }
        }
        
        public static string SheetUtilizationGraph {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32873), resourceCulture);
            }
        }
        
        public static string SheetWastage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32916), resourceCulture);
            }
        }
        
        public static string SheetWidth {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32941), resourceCulture);
            }
        }
        
        public static string ShortCut {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32962), resourceCulture);
            }
        }
        
        public static string ShortName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32979), resourceCulture);
            }
        }
        
        public static string ShowEdging {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(32998), resourceCulture);
            }
        }
        
        public static string ShowGrooving {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33019), resourceCulture);
            }
        }
        
        public static string ShowHoles {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33044), resourceCulture);
            }
        }
        
        public static string ShowPricingGraph {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33063), resourceCulture);
            }
        }
        
        public static string ShowProfit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33096), resourceCulture);
            }
        }
        
        public static string ShowSheetUtilizationGraph {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33117), resourceCulture);
            }
        }
        
        public static string Signature {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33168), resourceCulture);
            }
        }
        
        public static string SimpleSetup {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33187), resourceCulture);
            }
        }
        
        public static string Simplified {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33210), resourceCulture);
            }
        }
        
        public static string SingleLabelsPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33231), resourceCulture);
            }
        }
        
        public static string SingleReportPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33266), resourceCulture);
            }
        }
        
        public static string Size {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33301), resourceCulture);
            }
        }
        
        public static string SizeOfBusiness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33310), resourceCulture);
            }
        }
        
        public static string SmallestAllowedLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33339), resourceCulture);
            }
        }
        
        public static string SmallestAllowedWidth {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33382), resourceCulture);
            }
        }
        
        public static string SomePiecesWereNotPlaced {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33423), resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33470), resourceCulture);
            }
        }
        
        public static string Space {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33483), resourceCulture);
            }
        }
        
        public static string SpecifyPath {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33494), resourceCulture);
            }
        }
        
        public static string SQM {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33517), resourceCulture);
            }
        }
        
        public static string SquareFeet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33524), resourceCulture);
            }
        }
        
        public static string SquareMeters {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33545), resourceCulture);
            }
        }
        
        public static string SquareUnits {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33570), resourceCulture);
            }
        }
        
        public static string SquareYards {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33593), resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33616), resourceCulture);
            }
        }
        
        public static string Step1 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33627), resourceCulture);
            }
        }
        
        public static string Step2 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33638), resourceCulture);
            }
        }
        
        public static string Step3 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33649), resourceCulture);
            }
        }
        
        public static string StillBattlingToRegisterClickHereToViewAVideoShowingYouHowToRegister {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33660), resourceCulture);
            }
        }
        
        public static string Subscribe {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33796), resourceCulture);
            }
        }
        
        public static string SubscribeNow {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33815), resourceCulture);
            }
        }
        
        public static string SubSheetMethod {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33840), resourceCulture);
            }
        }
        
        public static string SubSheetMethodA {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33869), resourceCulture);
            }
        }
        
        public static string SubSheetMethodB {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33900), resourceCulture);
            }
        }
        
        public static string SubSizeInput {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33931), resourceCulture);
            }
        }
        
        public static string SubTotal {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33956), resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33973), resourceCulture);
            }
        }
        
        public static string SuggestAFeature {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(33988), resourceCulture);
            }
        }
        
        public static string Summary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34019), resourceCulture);
            }
        }
        
        public static string SummarySettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34034), resourceCulture);
            }
        }
        
        public static string SuppliedSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34065), resourceCulture);
            }
        }
        
        public static string Supplier {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34090), resourceCulture);
            }
        }
        
        public static string SupplierWebsite {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34107), resourceCulture);
            }
        }
        
        public static string SwiftCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34138), resourceCulture);
            }
        }
        
        public static string Symbol {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34157), resourceCulture);
            }
        }
        
        public static string SymbolCentimeters {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34170), resourceCulture);
            }
        }
        
        public static string SymbolInches {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34205), resourceCulture);
            }
        }
        
        public static string SymbolInchesAlternate {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34230), resourceCulture);
            }
        }
        
        public static string SymbolMillimeters {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34273), resourceCulture);
            }
        }
        
        public static string SymbolPosition {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34308), resourceCulture);
            }
        }
        
        public static string Tab {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34337), resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34344), resourceCulture);
            }
        }
        
        public static string TagDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34351), resourceCulture);
            }
        }
        
        public static string Tax {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34372), resourceCulture);
            }
        }
        
        public static string Tax1 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34379), resourceCulture);
            }
        }
        
        public static string Tax2 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34388), resourceCulture);
            }
        }
        
        public static string TaxAmount {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34397), resourceCulture);
            }
        }
        
        public static string TaxApply1 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34416), resourceCulture);
            }
        }
        
        public static string TaxApply2 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34435), resourceCulture);
            }
        }
        
        public static string TaxName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(34454), resourceCulture);
            }
        }
    }
}
