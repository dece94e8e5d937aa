using LorlaLia.Settings.Xml;

namespace LorlaLia.Settings
{
    /// <summary>
    /// Element names of the settings file: the root, the element holding the settings (the one
    /// FileSettingsRepositoryReader looks for) and the keys of the sections read through this class.
    /// </summary>
    public static class SettingsRepositoryKeys
    {
        public const string SettingsKey = "LorlaliaConfiguration";
        public const string ItemsKey = "ApplicationSettings";

        public static class InputItemPanelKeys
        {
            public const string MinPieceLength = Tags.MinPieceLength;
            public const string MinPieceWidth = Tags.MinPieceWidth;
            public const string PieceEdgingType = Tags.PieceEdgingType;
            public const string PieceRotationType = Tags.PieceRotationType;
            public const string ShowGroovingFields = Tags.PanelShowGroovingFields;
            public const string ShowHolesFields = Tags.PanelShowHolesFields;
            public const string ShowEdgingFields = Tags.PanelShowEdgingFields;
        }

        public static class SettingsTermsAndConditionsKeys
        {
            public const string EnableQuoteTermsAndConditions = "EnableQuoteTermsAndConditions";
            public const string EnableInvoiceTermsAndConditions = "EnableInvoiceTermsAndConditions";
            public const string QuoteTermsAndConditions = "QuoteTermsAndConditions";
            public const string InvoiceTermsAndConditions = "InvoiceTermsAndConditions";
        }
    }
}
