namespace LorlaLia.Csv.Interfaces
{
    public static class CsvQuoteHelper
    {
        public const char DefaultQuote = '"';
    }
}
