namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        
        public static string perMMMeasure {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25263), resourceCulture);
            }
        }
        
        public static string PerRoll {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25288), resourceCulture);
            }
        }
        
        public static string PerSheet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25303), resourceCulture);
            }
        }
        
        public static string perSQM {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25320), resourceCulture);
            }
        }
        
        public static string PerSquareFoot {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25333), resourceCulture);
            }
        }
        
        public static string PerSquareInch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25360), resourceCulture);
            }
        }
        
        public static string PerSquareMeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25387), resourceCulture);
            }
        }
        
        public static string PerSquareYard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25416), resourceCulture);
            }
        }
        
        public static string PerUnit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25443), resourceCulture);
            }
        }
        
        public static string PerYard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25458), resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25473), resourceCulture);
            }
        }
        
        public static string PhoneNo {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25484), resourceCulture);
            }
        }
        
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25499), resourceCulture);
            }
        }
        
        public static string Piece {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25522), resourceCulture);
            }
        }
        
        public static string PieceCantFitOnSheet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25533), resourceCulture);
            }
        }
        
        public static string PieceDimentionFontSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25572), resourceCulture);
            }
        }
        
        public static string PieceEdging {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25617), resourceCulture);
            }
        }
        
        public static string PieceEdgingThickness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25640), resourceCulture);
            }
        }
        
        public static string PieceFontSize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25681), resourceCulture);
            }
        }
        
        public static string PieceLabel {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25708), resourceCulture);
            }
        }
        
        public static string PieceLabelsPerSheet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25729), resourceCulture);
            }
        }
        
        public static string PieceLabelsPerSheetLayout2 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25768), resourceCulture);
            }
        }
        
        public static string PieceLabelsPerSheetWithVisualEdging {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25821), resourceCulture);
            }
        }
        
        public static string PieceLayoutOccurances {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25892), resourceCulture);
            }
        }
        
        public static string PieceLineThickness {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25935), resourceCulture);
            }
        }
        
        public static string PieceMaterial {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25972), resourceCulture);
            }
        }
        
        public static string PieceNotFound {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(25999), resourceCulture);
            }
        }
        
        public static string PieceRotation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26026), resourceCulture);
            }
        }
        
        public static string Pieces {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26053), resourceCulture);
            }
        }
        
        public static string PieceSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26066), resourceCulture);
            }
        }
        
        public static string PiecesPerLayout {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26093), resourceCulture);
            }
        }
        
        public static string PieceToSmall {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26124), resourceCulture);
            }
        }
        
        public static string PleaseCheckYourSubscriptionDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26149), resourceCulture);
            }
        }
        
        public static string PleaseContactYourSupport {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26218), resourceCulture);
            }
        }
        
        public static string PleaseEnterAValue {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26267), resourceCulture);
            }
        }
        
        public static string PleaseEnterAValueGreaterThanZero {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26302), resourceCulture);
            }
        }
        
        public static string PleaseEnterAValueLessThanMainMaterialLength {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26367), resourceCulture);
            }
        }
        
        public static string PleaseEnterAValueLessThanMainMaterialWidth {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26454), resourceCulture);
            }
        }
        
        public static string PleaseEnterYourLicenseDetails {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26539), resourceCulture);
            }
        }
        
        public static string PleaseIndicateAtLeastOneReportToBePrinted {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26598), resourceCulture);
            }
        }
        
        public static string PleaseSelect {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26681), resourceCulture);
            }
        }
        
        public static string PleaseSelectTheDefaultSettingsForWhenNewPiecesAreAdded {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26706), resourceCulture);
            }
        }
        
        public static string PleaseSelectTheTypeOfInputItemYouWouldLikeToAdd {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26815), resourceCulture);
            }
        }
        
        public static string PleaseSetTheNumberOfCopiesNextToEachReportYouWantToPrint {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(26910), resourceCulture);
            }
        }
        
        public static string PluginDefault {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27023), resourceCulture);
            }
        }
        
        public static string Preview {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27050), resourceCulture);
            }
        }
        
        public static string PreviewImage {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27065), resourceCulture);
            }
        }
        
        public static string Previous {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27090), resourceCulture);
            }
        }
        
        public static string Price {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27107), resourceCulture);
            }
        }
        
        public static string PriceMethod {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27118), resourceCulture);
            }
        }
        
        public static string PricePerCut {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27141), resourceCulture);
            }
        }
        
        public static string PricePerFoot {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27164), resourceCulture);
            }
        }
        
        public static string PricePerInch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27189), resourceCulture);
            }
        }
        
        public static string PricePerMeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27214), resourceCulture);
            }
        }
        
        public static string PricePerMillimeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27241), resourceCulture);
            }
        }
        
        public static string PricePerRoll {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27278), resourceCulture);
            }
        }
        
        public static string PricePerSheet {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27303), resourceCulture);
            }
        }
        
        public static string PricePerUnit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27330), resourceCulture);
            }
        }
        
        public static string PricePerYard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27355), resourceCulture);
            }
        }
        
        public static string PriceSlashSquareFoot {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27380), resourceCulture);
            }
        }
        
        public static string PriceSlashSquareInch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27421), resourceCulture);
            }
        }
        
        public static string PriceSlashSquareMeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27462), resourceCulture);
            }
        }
        
        public static string PriceSlashSquareUnit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27505), resourceCulture);
            }
        }
        
        public static string PriceSlashSquareYard {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27546), resourceCulture);
            }
        }
        
        public static string Pricing {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27587), resourceCulture);
            }
        }
        
        public static string PricingGraph {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27602), resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27627), resourceCulture);
            }
        }
        
        public static string PrintDiagrams {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27638), resourceCulture);
            }
        }
        
        public static string PrintFontSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27665), resourceCulture);
            }
        }
        
        public static string PrintInvoice {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27700), resourceCulture);
            }
        }
        
        public static string PrintLabel {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27725), resourceCulture);
            }
        }
        
        public static string PrintLineFillSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27746), resourceCulture);
            }
        }
        
        public static string PrintReport {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27789), resourceCulture);
            }
        }
        
        public static string PrintTextSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27812), resourceCulture);
            }
        }
        
        public static string PrioritySupport {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27847), resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27878), resourceCulture);
            }
        }
        
        public static string ProductInformation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27899), resourceCulture);
            }
        }
        
        public static string ProductURL {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27936), resourceCulture);
            }
        }
        
        public static string ProfessionalCabinetmaking {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(27957), resourceCulture);
            }
        }
        
        public static string Profit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28008), resourceCulture);
            }
        }
        
        public static string ProfitPerUnit {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28021), resourceCulture);
            }
        }
        
        public static string Prompt {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28048), resourceCulture);
            }
        }
        
        public static string PropertyName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28061), resourceCulture);
            }
        }
        
        public static string ProSalesPitch {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28086), resourceCulture);
            }
        }
        
        public static string Province {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28113), resourceCulture);
            }
        }
        
        public static string Qty {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28130), resourceCulture);
            }
        }
        
        public static string QualifierCanNotbeTheSameAsImportOrExportDelimeter {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28137), resourceCulture);
            }
        }
        
        public static string Quantity {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28236), resourceCulture);
            }
        }
        
        public static string QuantityAvailable {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28253), resourceCulture);
            }
        }
        
        public static string QuantityMustBe1OrMore {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28288), resourceCulture);
            }
        }
        
        public static string Question {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28331), resourceCulture);
            }
        }
        
        public static string Quote {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28348), resourceCulture);
            }
        }
        
        public static string QuoteCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28359), resourceCulture);
            }
        }
        
        public static string QuoteDate {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28378), resourceCulture);
            }
        }
        
        public static string QuoteFrom {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28397), resourceCulture);
            }
        }
        
        public static string QuoteNumber {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28416), resourceCulture);
            }
        }
        
        public static string QuoteTermsAndConditions {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28439), resourceCulture);
            }
        }
        
        public static string QuoteTo {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28486), resourceCulture);
            }
        }
        
        public static string RandomSeed {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28501), resourceCulture);
            }
        }
        
        public static string Reason {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28522), resourceCulture);
            }
        }
        
        public static string ReCalculate {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28535), resourceCulture);
            }
        }
        
        public static string RecalculationRequired {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28558), resourceCulture);
            }
        }
        
        public static string RecentFiles {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28601), resourceCulture);
            }
        }
        
        public static string Recommended {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28624), resourceCulture);
            }
        }
        
        public static string RecommendedLogoWidth {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28647), resourceCulture);
            }
        }
        
        public static string Red {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28688), resourceCulture);
            }
        }
        
        public static string Reference {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28695), resourceCulture);
            }
        }
        
        public static string Register {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28714), resourceCulture);
            }
        }
        
        public static string RegisterLorlalia {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28731), resourceCulture);
            }
        }
        
        public static string RegistrationIntro {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28760), resourceCulture);
            }
        }
        
        public static string RegistrationReset {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28795), resourceCulture);
            }
        }
        
        public static string RegNumber {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28830), resourceCulture);
            }
        }
        
        public static string ReleaseNotes {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28849), resourceCulture);
            }
        }
        
        public static string Remarks {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28874), resourceCulture);
            }
        }
        
        public static string ReOptimizationChangesResults {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28889), resourceCulture);
            }
        }
        
        public static string ReoptimizationRequired {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28946), resourceCulture);
            }
        }
        
        public static string Reoptimize {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(28991), resourceCulture);
            }
        }
        
        public static string ReplaceExistingMaterials {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29012), resourceCulture);
            }
        }
        
        public static string ReplaceMaterialByTag {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29061), resourceCulture);
            }
        }
        
        public static string Replacement {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29102), resourceCulture);
            }
        }
        
        public static string ReplacementColumn {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29125), resourceCulture);
            }
        }
        
        public static string ReportABug {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29160), resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29181), resourceCulture);
            }
        }
        
        public static string ReportSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29196), resourceCulture);
            }
        }
        
        public static string ReportsHaveAlreadyBeenFinalized {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29225), resourceCulture);
            }
        }
        
        public static string ReportsNeedToBeFinalizedFirst {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29288), resourceCulture);
            }
        }
        
        public static string ReportsWillNotBeAvailable {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29347), resourceCulture);
            }
        }
        
        public static string ReportTagInput {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29398), resourceCulture);
            }
        }
        
        public static string ReportTags {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29427), resourceCulture);
            }
        }
        
        public static string Representative {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29448), resourceCulture);
            }
        }
        
        public static string RequestLiveChatSupport {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29477), resourceCulture);
            }
        }
        
        public static string ResetColumnWidths {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29522), resourceCulture);
            }
        }
        
        public static string ResetLicense {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29557), resourceCulture);
            }
        }
        
        public static string ResetRegistrationCode {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29582), resourceCulture);
            }
        }
        
        public static string ResourceName {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29625), resourceCulture);
            }
        }
        
        public static string Resources1 {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29650), resourceCulture);
            }
        }
        
        public static string ResourcesSummary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29671), resourceCulture);
            }
        }
        
        public static string ResourceSummary {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29704), resourceCulture);
            }
        }
        
        public static string RestartRequiredToTakeEffect {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29735), resourceCulture);
            }
        }
        
        public static string RestoreAllTabsToDefaults {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29790), resourceCulture);
            }
        }
        
        public static string RestoreBackup {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29839), resourceCulture);
            }
        }
        
        public static string RestoreCurrentTabToDefaultSettings {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29866), resourceCulture);
            }
        }
        
        public static string RestoreDefaults {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29935), resourceCulture);
            }
        }
        
        public static string RestoreMaterials {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29966), resourceCulture);
            }
        }
        
        public static string RetryActivation {
            get {
                return ResourceManager.GetString(Embedded.EncodedStringTable.ReadString(29999), resourceCulture);
            }
        }
    }
}
