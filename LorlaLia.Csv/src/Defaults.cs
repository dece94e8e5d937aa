using System.Globalization;
using LorlaLia.Csv.Interfaces;

namespace LorlaLia.Csv
{
    /// <summary>
    /// The quote and separator that the reset commands restore.
    /// </summary>
    public static class Defaults
    {
        public static string QuoteChar
        {
            get { return CsvQuoteHelper.DefaultQuote.ToString(CultureInfo.CurrentCulture); }
        }

        public static string DelimiterChar
        {
            get { return CultureInfo.CurrentCulture.TextInfo.ListSeparator; }
        }
    }
}
