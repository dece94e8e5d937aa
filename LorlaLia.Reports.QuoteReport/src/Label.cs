using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// The quote's labels, read from the language resources, and the format of its amounts.
    /// </summary>
    internal static class Label
    {
        internal static class LabelRepository
        {
            internal const string TwoDecimalPlaceFormat = "0.00";

            internal static string Quote => Resources.Quote;
            internal static string NotAvailable => Resources.NotSet;
            internal static string For => Resources.Separator;
            internal static string RegNo => Resources.RegNumber;
            internal static string Address => Resources.QuoteTo;
            internal static string FaxNo => Resources.FaxNo;
            internal static string VatNo => Resources.VatRegistrationNo;
            internal static string QuoteNo => Resources.QuoteNumber;
            internal static string PreparedBy => Resources.Representative;
            internal static string DrawnBy => Resources.Reference;
            internal static string QuoteDate => Resources.QuoteDate;
            internal static string StatusLineByLine => Resources.GeneratedUsingLorlaLia;
            internal static string SubTotal => Resources.SubTotal;
            internal static string GrandTotal => Resources.GrandTotal;
            internal static string Percent => Resources.Separator;
        }
    }
}
