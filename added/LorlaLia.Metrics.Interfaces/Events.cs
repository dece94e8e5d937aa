namespace LorlaLia.Metrics.Constants
{
    /// <summary>
    /// Names of the analytics events.
    /// </summary>
    public static class Events
    {
        public const string LibraryBackup = "LibraryBackup";
        public const string LinkToLorlaLiaPro = "LinkToLorlaLiaPro";
    }
}
