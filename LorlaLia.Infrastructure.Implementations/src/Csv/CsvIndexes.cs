namespace LorlaLia.Infrastructure.Implementations.Csv
{
    /// <summary>
    /// The index offered for "no column" (CsvDataLoader.GetAvailableIndexes puts it first).
    /// </summary>
    public static class CsvIndexes
    {
        public const string NotSet = "";
    }
}
