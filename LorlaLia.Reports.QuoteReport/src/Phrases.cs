using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// The captions of the quote's tables, read from the language resources.
    /// </summary>
    internal static class Phrases
    {
        internal static string Name => Resources.Name;
        internal static string MainHeader13 => Resources.Units;
        internal static string MainHeader14 => Resources.UnitDescription;
        internal static string MainHeader15 => Resources.PricePerUnit;
        internal static string Remarks => Resources.LinePrice;
        internal static string BankAccountNumber => Resources.AccountNumber;
        internal static string BankOfData => Resources.BankName;
    }
}
