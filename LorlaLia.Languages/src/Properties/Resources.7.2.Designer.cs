namespace LorlaLia.Languages.Properties {
    using System;
    
    
    public partial class Resources {

        public static string TheFollowingItemsWillBeIgnored {
            get {
                return ResourceManager.GetString("TheFollowingItemsWillBeIgnored", resourceCulture);
            }
        }

        public static string TheFollowingMaterialsWereNotRecognisedPleaseSelectReplacementMaterails {
            get {
                return ResourceManager.GetString("TheFollowingMaterialsWereNotRecognisedPleaseSelectReplacementMaterails", resourceCulture);
            }
        }

        public static string Theme {
            get {
                return ResourceManager.GetString("Theme", resourceCulture);
            }
        }

        public static string ThemeSelector {
            get {
                return ResourceManager.GetString("ThemeSelector", resourceCulture);
            }
        }

        public static string ThereAreNoDefaultsForThisTab {
            get {
                return ResourceManager.GetString("ThereAreNoDefaultsForThisTab", resourceCulture);
            }
        }

        public static string ThereAreNoEdgingmaterialsInTheMaterialLibraryWouldYouLikeToAddNow {
            get {
                return ResourceManager.GetString("ThereAreNoEdgingmaterialsInTheMaterialLibraryWouldYouLikeToAddNow", resourceCulture);
            }
        }

        public static string ThereAreNoHardwareTypesInTheMaterailLibraryWouldYouLiveToAddNow {
            get {
                return ResourceManager.GetString("ThereAreNoHardwareTypesInTheMaterailLibraryWouldYouLiveToAddNow", resourceCulture);
            }
        }

        public static string ThereAreNoSheetMaterialsInTheMaterailLibraryWouldYouLiveToAddNow {
            get {
                return ResourceManager.GetString("ThereAreNoSheetMaterialsInTheMaterailLibraryWouldYouLiveToAddNow", resourceCulture);
            }
        }

        public static string ThereAreSomeMissingMaterials {
            get {
                return ResourceManager.GetString("ThereAreSomeMissingMaterials", resourceCulture);
            }
        }

        public static string ThereWasAnErrorCommitingAnImageToTheRepository {
            get {
                return ResourceManager.GetString("ThereWasAnErrorCommitingAnImageToTheRepository", resourceCulture);
            }
        }

        public static string ThereWasAnErrorRetrievingTheImageFromTheRepository {
            get {
                return ResourceManager.GetString("ThereWasAnErrorRetrievingTheImageFromTheRepository", resourceCulture);
            }
        }

        public static string Thickness {
            get {
                return ResourceManager.GetString("Thickness", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }

        public static string ToSelectedGroup {
            get {
                return ResourceManager.GetString("ToSelectedGroup", resourceCulture);
            }
        }

        public static string TotalEdging {
            get {
                return ResourceManager.GetString("TotalEdging", resourceCulture);
            }
        }

        public static string TotalEdgingA {
            get {
                return ResourceManager.GetString("TotalEdgingA", resourceCulture);
            }
        }

        public static string TotalEdgingB {
            get {
                return ResourceManager.GetString("TotalEdgingB", resourceCulture);
            }
        }

        public static string TotalHardware {
            get {
                return ResourceManager.GetString("TotalHardware", resourceCulture);
            }
        }

        public static string TotalInputPieces {
            get {
                return ResourceManager.GetString("TotalInputPieces", resourceCulture);
            }
        }

        public static string TotalNoSheets {
            get {
                return ResourceManager.GetString("TotalNoSheets", resourceCulture);
            }
        }

        public static string TotalPieces {
            get {
                return ResourceManager.GetString("TotalPieces", resourceCulture);
            }
        }

        public static string TotalPlacedPieces {
            get {
                return ResourceManager.GetString("TotalPlacedPieces", resourceCulture);
            }
        }

        public static string TotalQuantityOfSheets {
            get {
                return ResourceManager.GetString("TotalQuantityOfSheets", resourceCulture);
            }
        }

        public static string TotalSheetMaterials {
            get {
                return ResourceManager.GetString("TotalSheetMaterials", resourceCulture);
            }
        }

        public static string TotalSheets {
            get {
                return ResourceManager.GetString("TotalSheets", resourceCulture);
            }
        }

        public static string TotalSQM {
            get {
                return ResourceManager.GetString("TotalSQM", resourceCulture);
            }
        }

        public static string TreatConsecutiveDelimetersAsOne {
            get {
                return ResourceManager.GetString("TreatConsecutiveDelimetersAsOne", resourceCulture);
            }
        }

        public static string TrimBottom {
            get {
                return ResourceManager.GetString("TrimBottom", resourceCulture);
            }
        }

        public static string TrimLeft {
            get {
                return ResourceManager.GetString("TrimLeft", resourceCulture);
            }
        }

        public static string TrimRight {
            get {
                return ResourceManager.GetString("TrimRight", resourceCulture);
            }
        }

        public static string TrimTop {
            get {
                return ResourceManager.GetString("TrimTop", resourceCulture);
            }
        }

        public static string TwentyToNinetyNineEmployees {
            get {
                return ResourceManager.GetString("TwentyToNinetyNineEmployees", resourceCulture);
            }
        }

        public static string Two {
            get {
                return ResourceManager.GetString("two", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        public static string Unchanged {
            get {
                return ResourceManager.GetString("Unchanged", resourceCulture);
            }
        }

        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }

        public static string Ungroup {
            get {
                return ResourceManager.GetString("Ungroup", resourceCulture);
            }
        }

        public static string UnhandledError {
            get {
                return ResourceManager.GetString("UnhandledError", resourceCulture);
            }
        }

        public static string UniqueLayouts {
            get {
                return ResourceManager.GetString("UniqueLayouts", resourceCulture);
            }
        }

        public static string UniqueSheetLayout {
            get {
                return ResourceManager.GetString("UniqueSheetLayout", resourceCulture);
            }
        }

        public static string UnitDescription {
            get {
                return ResourceManager.GetString("UnitDescription", resourceCulture);
            }
        }

        public static string UnitDescriptions {
            get {
                return ResourceManager.GetString("UnitDescriptions", resourceCulture);
            }
        }

        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }

        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        public static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }

        public static string UnlimitedLibraryItems {
            get {
                return ResourceManager.GetString("UnlimitedLibraryItems", resourceCulture);
            }
        }

        public static string UnlimitedQuantityAvailable {
            get {
                return ResourceManager.GetString("UnlimitedQuantityAvailable", resourceCulture);
            }
        }

        public static string UnrecognizedClipboardData {
            get {
                return ResourceManager.GetString("UnrecognizedClipboardData", resourceCulture);
            }
        }

        public static string UnrecognizedColumn {
            get {
                return ResourceManager.GetString("UnrecognizedColumn", resourceCulture);
            }
        }

        public static string UnrecognizedColumns {
            get {
                return ResourceManager.GetString("UnrecognizedColumns", resourceCulture);
            }
        }

        public static string UnrecognizedImageFormat {
            get {
                return ResourceManager.GetString("UnrecognizedImageFormat", resourceCulture);
            }
        }

        public static string UnrecognizedItem {
            get {
                return ResourceManager.GetString("UnrecognizedItem", resourceCulture);
            }
        }

        public static string UnrecognizedItemsWillBeTreatedAs {
            get {
                return ResourceManager.GetString("UnrecognizedItemsWillBeTreatedAs", resourceCulture);
            }
        }

        public static string UnrecognizedLibraryItems {
            get {
                return ResourceManager.GetString("UnrecognizedLibraryItems", resourceCulture);
            }
        }

        public static string UnrecognizedLibraryItemsExplanation {
            get {
                return ResourceManager.GetString("UnrecognizedLibraryItemsExplanation", resourceCulture);
            }
        }

        public static string UnrecognizedMaterials {
            get {
                return ResourceManager.GetString("UnrecognizedMaterials", resourceCulture);
            }
        }

        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }

        public static string Updated {
            get {
                return ResourceManager.GetString("Updated", resourceCulture);
            }
        }

        public static string UpdateError {
            get {
                return ResourceManager.GetString("UpdateError", resourceCulture);
            }
        }

        public static string UpdateInLibrary {
            get {
                return ResourceManager.GetString("UpdateInLibrary", resourceCulture);
            }
        }

        public static string UpdateSettings {
            get {
                return ResourceManager.GetString("UpdateSettings", resourceCulture);
            }
        }

        public static string UpgradeToLorlaLiaPro {
            get {
                return ResourceManager.GetString("UpgradeToLorlaLiaPro", resourceCulture);
            }
        }

        public static string UserDetails {
            get {
                return ResourceManager.GetString("UserDetails", resourceCulture);
            }
        }

        public static string UserDoesNotHaveAccessToFolder {
            get {
                return ResourceManager.GetString("UserDoesNotHaveAccessToFolder", resourceCulture);
            }
        }

        public static string UserDoesNotHaveAccessToReportPlugins {
            get {
                return ResourceManager.GetString("UserDoesNotHaveAccessToReportPlugins", resourceCulture);
            }
        }

        public static string UseRegionalSetting {
            get {
                return ResourceManager.GetString("UseRegionalSetting", resourceCulture);
            }
        }

        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        public static string UseWindowsRegionalSettings {
            get {
                return ResourceManager.GetString("UseWindowsRegionalSettings", resourceCulture);
            }
        }

        public static string Valid {
            get {
                return ResourceManager.GetString("Valid", resourceCulture);
            }
        }

        public static string VatRegistrationNo {
            get {
                return ResourceManager.GetString("VatRegistrationNo", resourceCulture);
            }
        }

        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        public static string VersionFormatError {
            get {
                return ResourceManager.GetString("VersionFormatError", resourceCulture);
            }
        }

        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }

        public static string ViewAllOptimizationSettings {
            get {
                return ResourceManager.GetString("ViewAllOptimizationSettings", resourceCulture);
            }
        }

        public static string ViewAllPieceSettings {
            get {
                return ResourceManager.GetString("ViewAllPieceSettings", resourceCulture);
            }
        }

        public static string ViewBusinessEditionFeatures {
            get {
                return ResourceManager.GetString("ViewBusinessEditionFeatures", resourceCulture);
            }
        }

        public static string ViewOccurancesOnLayouts {
            get {
                return ResourceManager.GetString("ViewOccurancesOnLayouts", resourceCulture);
            }
        }

        public static string ViewOnlineVideoTutorials {
            get {
                return ResourceManager.GetString("ViewOnlineVideoTutorials", resourceCulture);
            }
        }

        public static string ViewProductWebsite {
            get {
                return ResourceManager.GetString("ViewProductWebsite", resourceCulture);
            }
        }

        public static string ViewSetupTutorials {
            get {
                return ResourceManager.GetString("ViewSetupTutorials", resourceCulture);
            }
        }

        public static string VisitTheRegistrationPage {
            get {
                return ResourceManager.GetString("VisitTheRegistrationPage", resourceCulture);
            }
        }

        public static string WidthShort {
            get {
                return ResourceManager.GetString("W", resourceCulture);
            }
        }

        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        public static string Wastage {
            get {
                return ResourceManager.GetString("Wastage", resourceCulture);
            }
        }

        public static string WastagePerEdging {
            get {
                return ResourceManager.GetString("WastagePerEdging", resourceCulture);
            }
        }

        public static string WasteagePercent {
            get {
                return ResourceManager.GetString("WasteagePercent", resourceCulture);
            }
        }

        public static string WasteagePlacement {
            get {
                return ResourceManager.GetString("WasteagePlacement", resourceCulture);
            }
        }

        public static string WeAlsoSell {
            get {
                return ResourceManager.GetString("WeAlsoSell", resourceCulture);
            }
        }

        public static string Website {
            get {
                return ResourceManager.GetString("Website", resourceCulture);
            }
        }

        public static string WhatAreYourDefaultGroovingValues {
            get {
                return ResourceManager.GetString("WhatAreYourDefaultGroovingValues", resourceCulture);
            }
        }

        public static string WhatAreYourDefaultHoleValues {
            get {
                return ResourceManager.GetString("WhatAreYourDefaultHoleValues", resourceCulture);
            }
        }

        public static string WhatIsTheMaximumNumberOfTurnsPerSheet {
            get {
                return ResourceManager.GetString("WhatIsTheMaximumNumberOfTurnsPerSheet", resourceCulture);
            }
        }

        public static string WhatIsTheSmallestSizeYouCanAddForANewPanel {
            get {
                return ResourceManager.GetString("WhatIsTheSmallestSizeYouCanAddForANewPanel", resourceCulture);
            }
        }

        public static string WhatIsYourSawKerf {
            get {
                return ResourceManager.GetString("WhatIsYourSawKerf", resourceCulture);
            }
        }

        public static string WhatLanguageDoYouSpeak {
            get {
                return ResourceManager.GetString("WhatLanguageDoYouSpeak", resourceCulture);
            }
        }

        public static string WhatQuality {
            get {
                return ResourceManager.GetString("WhatQuality", resourceCulture);
            }
        }

        public static string WhereWouldYouLikeToAddThisItem {
            get {
                return ResourceManager.GetString("WhereWouldYouLikeToAddThisItem", resourceCulture);
            }
        }

        public static string WhereWouldYouLikeYourWastagePlaced {
            get {
                return ResourceManager.GetString("WhereWouldYouLikeYourWastagePlaced", resourceCulture);
            }
        }

        public static string WhichOptimizationMethodDoYouPrefer {
            get {
                return ResourceManager.GetString("WhichOptimizationMethodDoYouPrefer", resourceCulture);
            }
        }

        public static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }

        public static string WidthIsGreaterThanSheetWidth {
            get {
                return ResourceManager.GetString("WidthIsGreaterThanSheetWidth", resourceCulture);
            }
        }

        public static string WidthIsGreaterThanTheSheetWidth {
            get {
                return ResourceManager.GetString("WidthIsGreaterThanTheSheetWidth", resourceCulture);
            }
        }

        public static string WidthIsLessThanTheMinimumWidth {
            get {
                return ResourceManager.GetString("WidthIsLessThanTheMinimumWidth", resourceCulture);
            }
        }

        public static string WillReOptimizationChangeResultsIfPossible {
            get {
                return ResourceManager.GetString("WillReOptimizationChangeResultsIfPossible", resourceCulture);
            }
        }

        public static string WillYouAllowPiecesToBeRotatedDuringOptimization {
            get {
                return ResourceManager.GetString("WillYouAllowPiecesToBeRotatedDuringOptimization", resourceCulture);
            }
        }

        public static string WindowsDoorsFacades {
            get {
                return ResourceManager.GetString("WindowsDoorsFacades", resourceCulture);
            }
        }

        public static string WithBarcode {
            get {
                return ResourceManager.GetString("WithBarcode", resourceCulture);
            }
        }

        public static string WithEdging {
            get {
                return ResourceManager.GetString("WithEdging", resourceCulture);
            }
        }

        public static string WithEdgingAndName {
            get {
                return ResourceManager.GetString("WithEdgingAndName", resourceCulture);
            }
        }

        public static string WithNames {
            get {
                return ResourceManager.GetString("WithNames", resourceCulture);
            }
        }

        public static string WithoutEdging {
            get {
                return ResourceManager.GetString("WithoutEdging", resourceCulture);
            }
        }

        public static string WouldYouLikeToGenerateOfflineActivationRequest {
            get {
                return ResourceManager.GetString("WouldYouLikeToGenerateOfflineActivationRequest", resourceCulture);
            }
        }

        public static string x {
            get {
                return ResourceManager.GetString("x", resourceCulture);
            }
        }

        public static string XPos {
            get {
                return ResourceManager.GetString("XPos", resourceCulture);
            }
        }

        public static string YellowFieldsAreOnlyAvailableInLorlaLiaPro {
            get {
                return ResourceManager.GetString("YellowFieldsAreOnlyAvailableInLorlaLiaPro", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        public static string YouAreRunningTheLatestVersion {
            get {
                return ResourceManager.GetString("YouAreRunningTheLatestVersion", resourceCulture);
            }
        }

        public static string YouNeedAtLeastOneEdgingMaterial {
            get {
                return ResourceManager.GetString("YouNeedAtLeastOneEdgingMaterial", resourceCulture);
            }
        }

        public static string YouNeedAtLeastOneHardwareType {
            get {
                return ResourceManager.GetString("YouNeedAtLeastOneHardwareType", resourceCulture);
            }
        }

        public static string YouNeedAtLeastOneSheetMaterial {
            get {
                return ResourceManager.GetString("YouNeedAtLeastOneSheetMaterial", resourceCulture);
            }
        }

        public static string YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanAddAEdgingItem {
            get {
                return ResourceManager.GetString("YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanAddAEdgingItem", resourceCulture);
            }
        }

        public static string YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanChangeIt {
            get {
                return ResourceManager.GetString("YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanChangeIt", resourceCulture);
            }
        }

        public static string YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanReplaceAMaterial {
            get {
                return ResourceManager.GetString("YouNeedToHaveAtLeastOneEdgingMaterialBeforeYouCanReplaceAMaterial", resourceCulture);
            }
        }

        public static string YouNeedToHaveAtLeastOneHardwareTypeBeforeYouCanAddAHardwareItem {
            get {
                return ResourceManager.GetString("YouNeedToHaveAtLeastOneHardwareTypeBeforeYouCanAddAHardwareItem", resourceCulture);
            }
        }

        public static string YouNeedToHaveAtLeastOneSheetMaterailBeforeYouCanAddAPiece {
            get {
                return ResourceManager.GetString("YouNeedToHaveAtLeastOneSheetMaterailBeforeYouCanAddAPiece", resourceCulture);
            }
        }

        public static string YouNeedToHaveAtLeastOneSheetMaterialBeforeYouCanReplaceAMaterial {
            get {
                return ResourceManager.GetString("YouNeedToHaveAtLeastOneSheetMaterialBeforeYouCanReplaceAMaterial", resourceCulture);
            }
        }

        public static string YourCompany {
            get {
                return ResourceManager.GetString("YourCompany", resourceCulture);
            }
        }

        public static string YourCompanyAddress {
            get {
                return ResourceManager.GetString("YourCompanyAddress", resourceCulture);
            }
        }

        public static string YourCompanyAddress1 {
            get {
                return ResourceManager.GetString("YourCompanyAddress1", resourceCulture);
            }
        }

        public static string YourCompanyAddress2 {
            get {
                return ResourceManager.GetString("YourCompanyAddress2", resourceCulture);
            }
        }

        public static string YourCompanyArea {
            get {
                return ResourceManager.GetString("YourCompanyArea", resourceCulture);
            }
        }

        public static string YourCompanyCountry {
            get {
                return ResourceManager.GetString("YourCompanyCountry", resourceCulture);
            }
        }

        public static string YourCompanyEmail {
            get {
                return ResourceManager.GetString("YourCompanyEmail", resourceCulture);
            }
        }

        public static string YourCompanyFax {
            get {
                return ResourceManager.GetString("YourCompanyFax", resourceCulture);
            }
        }

        public static string YourCompanyName {
            get {
                return ResourceManager.GetString("YourCompanyName", resourceCulture);
            }
        }

        public static string YourCompanyNumber {
            get {
                return ResourceManager.GetString("YourCompanyNumber", resourceCulture);
            }
        }

        public static string YourCompanyPhone {
            get {
                return ResourceManager.GetString("YourCompanyPhone", resourceCulture);
            }
        }

        public static string YourCompanyProvince {
            get {
                return ResourceManager.GetString("YourCompanyProvince", resourceCulture);
            }
        }
    }
}
