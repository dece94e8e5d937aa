using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// The captions of the quote's tables, read from the language resources.
    /// </summary>
    internal static class Phrases
    {
        internal static string Name => Resources.Name;
        internal static string Units => Resources.Units;
        internal static string UnitDescription => Resources.UnitDescription;
        internal static string PricePerUnit => Resources.PricePerUnit;
        internal static string LinePrice => Resources.LinePrice;
        internal static string BankAccountNumber => Resources.AccountNumber;
        internal static string BankName => Resources.BankName;
    }
}
