namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        public static string PerSquareMeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25116), resourceCulture);
            }
        }
        public static string PerSquareYard {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25145), resourceCulture);
            }
        }
        public static string PerUnit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25172), resourceCulture);
            }
        }
        public static string PerYard {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25187), resourceCulture);
            }
        }
        public static string Phone {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25202), resourceCulture);
            }
        }
        public static string PhoneNo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25213), resourceCulture);
            }
        }
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25228), resourceCulture);
            }
        }
        public static string Piece {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25251), resourceCulture);
            }
        }
        public static string PieceCantFitOnSheet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25262), resourceCulture);
            }
        }
        public static string PieceDimentionFontSize {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25301), resourceCulture);
            }
        }
        public static string PieceEdging {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25346), resourceCulture);
            }
        }
        public static string PieceEdgingThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25369), resourceCulture);
            }
        }
        public static string PieceFontSize {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25410), resourceCulture);
            }
        }
        public static string PieceLabel {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25437), resourceCulture);
            }
        }
        public static string PieceLabelsPerSheet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25458), resourceCulture);
            }
        }
        public static string PieceLabelsPerSheetLayout2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25497), resourceCulture);
            }
        }
        public static string PieceLabelsPerSheetWithVisualEdging {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25550), resourceCulture);
            }
        }
        public static string PieceLayoutOccurances {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25621), resourceCulture);
            }
        }
        public static string PieceLineThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25664), resourceCulture);
            }
        }
        public static string PieceMaterial {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25701), resourceCulture);
            }
        }
        public static string PieceNotFound {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25728), resourceCulture);
            }
        }
        public static string PieceRotation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25755), resourceCulture);
            }
        }
        public static string Pieces {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25782), resourceCulture);
            }
        }
        public static string PieceSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25795), resourceCulture);
            }
        }
        public static string PiecesPerLayout {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25822), resourceCulture);
            }
        }
        public static string PieceToSmall {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25853), resourceCulture);
            }
        }
        public static string PleaseCheckYourSubscriptionDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25878), resourceCulture);
            }
        }
        public static string PleaseContactYourSupport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25947), resourceCulture);
            }
        }
        public static string PleaseEnterAValue {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(25996), resourceCulture);
            }
        }
        public static string PleaseEnterAValueGreaterThanZero {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26031), resourceCulture);
            }
        }
        public static string PleaseEnterAValueLessThanMainMaterialLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26096), resourceCulture);
            }
        }
        public static string PleaseEnterAValueLessThanMainMaterialWidth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26183), resourceCulture);
            }
        }
        public static string PleaseEnterYourLicenseDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26268), resourceCulture);
            }
        }
        public static string PleaseIndicateAtLeastOneReportToBePrinted {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26327), resourceCulture);
            }
        }
        public static string PleaseSelect {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26410), resourceCulture);
            }
        }
        public static string PleaseSelectTheDefaultSettingsForWhenNewPiecesAreAdded {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26435), resourceCulture);
            }
        }
        public static string PleaseSelectTheTypeOfInputItemYouWouldLikeToAdd {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26544), resourceCulture);
            }
        }
        public static string PleaseSetTheNumberOfCopiesNextToEachReportYouWantToPrint {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26639), resourceCulture);
            }
        }
        public static string PluginDefault {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26752), resourceCulture);
            }
        }
        public static string Preview {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26779), resourceCulture);
            }
        }
        public static string PreviewImage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26794), resourceCulture);
            }
        }
        public static string Previous {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26819), resourceCulture);
            }
        }
        public static string Price {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26836), resourceCulture);
            }
        }
        public static string PriceMethod {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26847), resourceCulture);
            }
        }
        public static string PricePerCut {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26870), resourceCulture);
            }
        }
        public static string PricePerFoot {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26893), resourceCulture);
            }
        }
        public static string PricePerInch {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26918), resourceCulture);
            }
        }
        public static string PricePerMeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26943), resourceCulture);
            }
        }
        public static string PricePerMillimeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(26970), resourceCulture);
            }
        }
        public static string PricePerRoll {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27007), resourceCulture);
            }
        }
        public static string PricePerSheet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27032), resourceCulture);
            }
        }
        public static string PricePerUnit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27059), resourceCulture);
            }
        }
        public static string PricePerYard {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27084), resourceCulture);
            }
        }
        public static string PriceSlashSquareFoot {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27109), resourceCulture);
            }
        }
        public static string PriceSlashSquareInch {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27150), resourceCulture);
            }
        }
        public static string PriceSlashSquareMeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27191), resourceCulture);
            }
        }
        public static string PriceSlashSquareUnit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27234), resourceCulture);
            }
        }
        public static string PriceSlashSquareYard {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27275), resourceCulture);
            }
        }
        public static string Pricing {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27316), resourceCulture);
            }
        }
        public static string PricingGraph {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27331), resourceCulture);
            }
        }
        public static string Print {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27356), resourceCulture);
            }
        }
        public static string PrintDiagrams {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27367), resourceCulture);
            }
        }
        public static string PrintFontSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27394), resourceCulture);
            }
        }
        public static string PrintInvoice {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27429), resourceCulture);
            }
        }
        public static string PrintLabel {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27454), resourceCulture);
            }
        }
        public static string PrintLineFillSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27475), resourceCulture);
            }
        }
        public static string PrintReport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27518), resourceCulture);
            }
        }
        public static string PrintTextSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27541), resourceCulture);
            }
        }
        public static string PrioritySupport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27576), resourceCulture);
            }
        }
        public static string Processing {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27607), resourceCulture);
            }
        }
        public static string ProductInformation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27628), resourceCulture);
            }
        }
        public static string ProductURL {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27665), resourceCulture);
            }
        }
        public static string ProfessionalCabinetmaking {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27686), resourceCulture);
            }
        }
        public static string Profit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27737), resourceCulture);
            }
        }
        public static string ProfitPerUnit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27750), resourceCulture);
            }
        }
        public static string Prompt {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27777), resourceCulture);
            }
        }
        public static string PropertyName {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27790), resourceCulture);
            }
        }
        public static string ProSalesPitch {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27815), resourceCulture);
            }
        }
        public static string Province {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27842), resourceCulture);
            }
        }
        public static string Qty {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27859), resourceCulture);
            }
        }
        public static string QualifierCanNotbeTheSameAsImportOrExportDelimeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27866), resourceCulture);
            }
        }
        public static string Quantity {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27965), resourceCulture);
            }
        }
        public static string QuantityAvailable {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(27982), resourceCulture);
            }
        }
        public static string QuantityMustBe1OrMore {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28017), resourceCulture);
            }
        }
        public static string Question {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28060), resourceCulture);
            }
        }
        public static string Quote {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28077), resourceCulture);
            }
        }
        public static string QuoteCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28088), resourceCulture);
            }
        }
        public static string QuoteDate {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28107), resourceCulture);
            }
        }
        public static string QuoteFrom {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28126), resourceCulture);
            }
        }
        public static string QuoteNumber {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28145), resourceCulture);
            }
        }
        public static string QuoteTo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28168), resourceCulture);
            }
        }
        public static string RandomSeed {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28183), resourceCulture);
            }
        }
        public static string ReCalculate {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28204), resourceCulture);
            }
        }
        public static string RecalculationRequired {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28227), resourceCulture);
            }
        }
        public static string RecentFiles {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28270), resourceCulture);
            }
        }
        public static string Recommended {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28293), resourceCulture);
            }
        }
        public static string RecommendedLogoWidth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28316), resourceCulture);
            }
        }
        public static string Red {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28357), resourceCulture);
            }
        }
        public static string Reference {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28364), resourceCulture);
            }
        }
        public static string Register {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28383), resourceCulture);
            }
        }
        public static string RegisterLorlalia {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28400), resourceCulture);
            }
        }
        public static string RegistrationIntro {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28429), resourceCulture);
            }
        }
        public static string RegistrationReset {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28464), resourceCulture);
            }
        }
        public static string RegNumber {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28499), resourceCulture);
            }
        }
        public static string ReleaseNotes {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28518), resourceCulture);
            }
        }
        public static string Remarks {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28543), resourceCulture);
            }
        }
        public static string ReOptimizationChangesResults {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28558), resourceCulture);
            }
        }
        public static string ReoptimizationRequired {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28615), resourceCulture);
            }
        }
        public static string Reoptimize {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28660), resourceCulture);
            }
        }
        public static string ReplaceExistingMaterials {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28681), resourceCulture);
            }
        }
        public static string ReplaceMaterialByTag {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28730), resourceCulture);
            }
        }
        public static string Replacement {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28771), resourceCulture);
            }
        }
        public static string ReplacementColumn {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28794), resourceCulture);
            }
        }
        public static string ReportABug {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28829), resourceCulture);
            }
        }
        public static string Reports {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28850), resourceCulture);
            }
        }
        public static string ReportSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28865), resourceCulture);
            }
        }
        public static string ReportsHaveAlreadyBeenFinalized {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28894), resourceCulture);
            }
        }
        public static string ReportsNeedToBeFinalizedFirst {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(28957), resourceCulture);
            }
        }
        public static string ReportsWillNotBeAvailable {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29016), resourceCulture);
            }
        }
        public static string ReportTagInput {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29067), resourceCulture);
            }
        }
        public static string ReportTags {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29096), resourceCulture);
            }
        }
        public static string Representative {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29117), resourceCulture);
            }
        }
        public static string RequestLiveChatSupport {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29146), resourceCulture);
            }
        }
        public static string ResetColumnWidths {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29191), resourceCulture);
            }
        }
        public static string ResetLicense {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29226), resourceCulture);
            }
        }
        public static string ResetRegistrationCode {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29251), resourceCulture);
            }
        }
        public static string ResourceName {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29294), resourceCulture);
            }
        }
        public static string Resources1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29319), resourceCulture);
            }
        }
        public static string ResourcesSummary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29340), resourceCulture);
            }
        }
        public static string ResourceSummary {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29373), resourceCulture);
            }
        }
        public static string RestartRequiredToTakeEffect {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29404), resourceCulture);
            }
        }
        public static string RestoreAllTabsToDefaults {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29459), resourceCulture);
            }
        }
        public static string RestoreBackup {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29508), resourceCulture);
            }
        }
        public static string RestoreCurrentTabToDefaultSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29535), resourceCulture);
            }
        }
        public static string RestoreDefaults {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29604), resourceCulture);
            }
        }
        public static string RestoreMaterials {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29635), resourceCulture);
            }
        }
        public static string RetryActivation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29668), resourceCulture);
            }
        }
        public static string RollLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29699), resourceCulture);
            }
        }
        public static string RotateIfNoGrain {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29720), resourceCulture);
            }
        }
        public static string RotateLayout {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29751), resourceCulture);
            }
        }
        public static string RotateRegardlessofGrain {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29776), resourceCulture);
            }
        }
        public static string RoutedPropertyChangingEventArgs_CancelSet_InvalidOperation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29823), resourceCulture);
            }
        }
        public static string RunOptimizer {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29940), resourceCulture);
            }
        }
        public static string S {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29965), resourceCulture);
            }
        }
        public static string SameAsMaterial {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(29968), resourceCulture);
            }
        }
    }
}
