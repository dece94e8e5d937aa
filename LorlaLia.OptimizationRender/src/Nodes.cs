namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// Element names of the dash patterns file, shared by its writer and its reader.
    /// </summary>
    internal static class Nodes
    {
        public const string Patterns = "Patterns";
        public const string Pattern = "Pattern";
        public const string UID = "UID";
        public const string Dashes = "Dashes";
        public const string Dash = "Dash";
    }
}
