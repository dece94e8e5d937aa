namespace LorlaLia.Languages
{
    /// <summary>
    /// Fixed strings that are the same in every language.
    /// </summary>
    public static class StringConstants
    {
        public const string Ellipsis = "...";

        public const string CompanyLogo = "CompanyLogo";
    }
}
