namespace LorlaLia.Infrastructure.Print
{
    internal static class Constants
    {
        internal static class ReplacementStrings
        {
            public const string Pdf = ".pdf";
        }
    }
}
