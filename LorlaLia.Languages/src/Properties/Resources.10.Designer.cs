namespace LorlaLia.Languages.Properties {
    public partial class Resources {
        
        public static string CompanyDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7145), resourceCulture);
            }
        }
        
        public static string CompanyLogo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7174), resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7197), resourceCulture);
            }
        }
        
        public static string CompanyPhysicalAddress {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7220), resourceCulture);
            }
        }
        
        public static string CompanyProfile {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7265), resourceCulture);
            }
        }
        
        public static string ContactSupportShouldIssuePersist {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7294), resourceCulture);
            }
        }
        
        public static string CopiesOfLayout {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7359), resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7388), resourceCulture);
            }
        }
        
        public static string Copyright {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7397), resourceCulture);
            }
        }
        
        public static string CopySettingsFromPrintDiagramSection {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7416), resourceCulture);
            }
        }
        
        public static string CopySettingsFromScreenDiagramSection {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7487), resourceCulture);
            }
        }
        
        public static string Cost {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7560), resourceCulture);
            }
        }
        
        public static string CostPerCut {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7569), resourceCulture);
            }
        }
        
        public static string CostPerFoot {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7590), resourceCulture);
            }
        }
        
        public static string CostPerInch {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7613), resourceCulture);
            }
        }
        
        public static string CostPerMeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7636), resourceCulture);
            }
        }
        
        public static string CostPerRoll {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7661), resourceCulture);
            }
        }
        
        public static string CostPerSheet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7684), resourceCulture);
            }
        }
        
        public static string CostPerUnit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7709), resourceCulture);
            }
        }
        
        public static string CostSlashSquareFoot {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7732), resourceCulture);
            }
        }
        
        public static string CostSlashSquareInch {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7771), resourceCulture);
            }
        }
        
        public static string CostSlashSquareMeter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7810), resourceCulture);
            }
        }
        
        public static string CostSlashSquareUnit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7851), resourceCulture);
            }
        }
        
        public static string CostSlashSquareYard {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7890), resourceCulture);
            }
        }
        
        public static string CostVsSelling {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7929), resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7956), resourceCulture);
            }
        }
        
        public static string CreateBackup {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7971), resourceCulture);
            }
        }
        
        public static string CSVExportText {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(7996), resourceCulture);
            }
        }
        
        public static string CSVFile {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8023), resourceCulture);
            }
        }
        
        public static string CSVFormat {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8038), resourceCulture);
            }
        }
        
        public static string CsvImportIntroduction {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8057), resourceCulture);
            }
        }
        
        public static string CSVImportSuggestions {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8100), resourceCulture);
            }
        }
        
        public static string Currency {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8141), resourceCulture);
            }
        }
        
        public static string CurrencySymbol {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8158), resourceCulture);
            }
        }
        
        public static string Current {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8187), resourceCulture);
            }
        }
        
        public static string CurrentLayout {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8202), resourceCulture);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8229), resourceCulture);
            }
        }
        
        public static string Customer {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8242), resourceCulture);
            }
        }
        
        public static string CustomerDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8259), resourceCulture);
            }
        }
        
        public static string CustomerLimitReached {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8290), resourceCulture);
            }
        }
        
        public static string Customers {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8331), resourceCulture);
            }
        }
        
        public static string CustomersManager {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8350), resourceCulture);
            }
        }
        
        public static string CustomLogoOnReports {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8383), resourceCulture);
            }
        }
        
        public static string CustomSettingsFileNotFound {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8422), resourceCulture);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8475), resourceCulture);
            }
        }
        
        public static string CutAndCostAtTheClickOfAButton {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8482), resourceCulture);
            }
        }
        
        public static string CutAndEdgeSupplier {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8541), resourceCulture);
            }
        }
        
        public static string CutLineColor {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8578), resourceCulture);
            }
        }
        
        public static string CutLines {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8603), resourceCulture);
            }
        }
        
        public static string CutLineThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8620), resourceCulture);
            }
        }
        
        public static string CutSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8653), resourceCulture);
            }
        }
        
        public static string Cutting {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8676), resourceCulture);
            }
        }
        
        public static string CuttingChargeFor {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8691), resourceCulture);
            }
        }
        
        public static string CuttingCharges {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8724), resourceCulture);
            }
        }
        
        public static string CuttingList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8753), resourceCulture);
            }
        }
        
        public static string CuttingListWithHolesAndGrooving {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8776), resourceCulture);
            }
        }
        
        public static string CuttingSize {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8839), resourceCulture);
            }
        }
        
        public static string Dash {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8862), resourceCulture);
            }
        }
        
        public static string DataItem {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8871), resourceCulture);
            }
        }
        
        public static string DataPreview {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8888), resourceCulture);
            }
        }
        
        public static string DataSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8911), resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8936), resourceCulture);
            }
        }
        
        public static string DateIsNotAValidFormat {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8945), resourceCulture);
            }
        }
        
        public static string DateRequired {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(8988), resourceCulture);
            }
        }
        
        public static string DateRollBackNotification {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9013), resourceCulture);
            }
        }
        
        public static string Days {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9062), resourceCulture);
            }
        }
        
        public static string DefaultCustomerDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9071), resourceCulture);
            }
        }
        
        public static string DefaultDeliveryDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9116), resourceCulture);
            }
        }
        
        public static string DefaultGroovingSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9161), resourceCulture);
            }
        }
        
        public static string DefaultHoleSettings {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9208), resourceCulture);
            }
        }
        
        public static string DefaultJobDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9247), resourceCulture);
            }
        }
        
        public static string DefaultPath {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9282), resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9305), resourceCulture);
            }
        }
        
        public static string DeleteItems {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9318), resourceCulture);
            }
        }
        
        public static string DeleteMaterial {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9341), resourceCulture);
            }
        }
        
        public static string DeletePiece {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9370), resourceCulture);
            }
        }
        
        public static string Delimiters {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9393), resourceCulture);
            }
        }
        
        public static string DeliverTo {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9414), resourceCulture);
            }
        }
        
        public static string DeliveryCharge {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9433), resourceCulture);
            }
        }
        
        public static string DeliveryDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9462), resourceCulture);
            }
        }
        
        public static string Depth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9493), resourceCulture);
            }
        }
        
        public static string DetailedSetup {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9504), resourceCulture);
            }
        }
        
        public static string DevelopedBy {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9531), resourceCulture);
            }
        }
        
        public static string Diameter {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9554), resourceCulture);
            }
        }
        
        public static string Dimensions {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9571), resourceCulture);
            }
        }
        
        public static string Directory {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9592), resourceCulture);
            }
        }
        
        public static string DisplayCutLines {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9611), resourceCulture);
            }
        }
        
        public static string DisplayGrooveLines {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9642), resourceCulture);
            }
        }
        
        public static string DisplayHoles {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9679), resourceCulture);
            }
        }
        
        public static string DisplayLengthFirst {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9704), resourceCulture);
            }
        }
        
        public static string DisplayText {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9741), resourceCulture);
            }
        }
        
        public static string DisplayThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9764), resourceCulture);
            }
        }
        
        public static string DisplayWidthFirst {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9797), resourceCulture);
            }
        }
        
        public static string Donate {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9832), resourceCulture);
            }
        }
        
        public static string DontAskAgain {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9845), resourceCulture);
            }
        }
        
        public static string DrawingExchangeFormat {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9870), resourceCulture);
            }
        }
        
        public static string Duplicate {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9913), resourceCulture);
            }
        }
        
        public static string DuplicateMaterialImportMessage {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9932), resourceCulture);
            }
        }
        
        public static string DuplicateMaterialName {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(9993), resourceCulture);
            }
        }
        
        public static string Edge {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10036), resourceCulture);
            }
        }
        
        public static string EdgedAllRound {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10045), resourceCulture);
            }
        }
        
        public static string EdgeLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10072), resourceCulture);
            }
        }
        
        public static string EdgeLength1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10093), resourceCulture);
            }
        }
        
        public static string EdgeLength2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10116), resourceCulture);
            }
        }
        
        public static string EdgeThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10139), resourceCulture);
            }
        }
        
        public static string EdgeWidth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10166), resourceCulture);
            }
        }
        
        public static string EdgeWidth1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10185), resourceCulture);
            }
        }
        
        public static string EdgeWidth2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10206), resourceCulture);
            }
        }
        
        public static string Edging {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10227), resourceCulture);
            }
        }
        
        public static string EdgingCharge {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10240), resourceCulture);
            }
        }
        
        public static string EdgingChargeFor {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10265), resourceCulture);
            }
        }
        
        public static string EdgingDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10296), resourceCulture);
            }
        }
        
        public static string EdgingItemDetails {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10323), resourceCulture);
            }
        }
        
        public static string EdgingItemList {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10358), resourceCulture);
            }
        }
        
        public static string EdgingLegend {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10387), resourceCulture);
            }
        }
        
        public static string EdgingLength {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10412), resourceCulture);
            }
        }
        
        public static string EdgingLength1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10437), resourceCulture);
            }
        }
        
        public static string EdgingLength1Tag {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10464), resourceCulture);
            }
        }
        
        public static string EdgingLength2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10497), resourceCulture);
            }
        }
        
        public static string EdgingLength2Tag {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10524), resourceCulture);
            }
        }
        
        public static string EdgingLineThickness {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10557), resourceCulture);
            }
        }
        
        public static string EdgingLLWW {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10596), resourceCulture);
            }
        }
        
        public static string EdgingMaterial {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10617), resourceCulture);
            }
        }
        
        public static string EdgingMaterialNeedsToBeSet {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10646), resourceCulture);
            }
        }
        
        public static string EdgingMaterials {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10699), resourceCulture);
            }
        }
        
        public static string EdgingMaterialsManager {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10730), resourceCulture);
            }
        }
        
        public static string EdgingMaterialTags {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10775), resourceCulture);
            }
        }
        
        public static string EdgingNotFound {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10812), resourceCulture);
            }
        }
        
        public static string EdgingTypeA {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10841), resourceCulture);
            }
        }
        
        public static string EdgingTypeB {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10864), resourceCulture);
            }
        }
        
        public static string EdgingWidth {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10887), resourceCulture);
            }
        }
        
        public static string EdgingWidth1 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10910), resourceCulture);
            }
        }
        
        public static string EdgingWidth1Tag {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10935), resourceCulture);
            }
        }
        
        public static string EdgingWidth2 {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10966), resourceCulture);
            }
        }
        
        public static string EdgingWidth2Tag {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(10991), resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11022), resourceCulture);
            }
        }
        
        public static string EditCustomer {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11031), resourceCulture);
            }
        }
        
        public static string EditHardwareType {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11056), resourceCulture);
            }
        }
        
        public static string EditLibraryItem {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11089), resourceCulture);
            }
        }
        
        public static string EditMaterial {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11120), resourceCulture);
            }
        }
        
        public static string EditPiece {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11145), resourceCulture);
            }
        }
        
        public static string EffectonPiece {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11164), resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11191), resourceCulture);
            }
        }
        
        public static string EmailAddress {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11202), resourceCulture);
            }
        }
        
        public static string EmailOfflineAftivation {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11227), resourceCulture);
            }
        }
        
        public static string EnableTextQualifier {
            get {
                return ResourceManager.GetString(global::EncodedResources.StringDecoder.DecodeString(11272), resourceCulture);
            }
        }
    }
}
