namespace LorlaLia.Measurements.Strings
{
    public static class StringExtensionMethods
    {
        /// <summary>
        /// The row without the carriage returns and line feeds that end it.
        /// </summary>
        public static string RemoveEndOfLineCharacters(this string text)
        {
            return text.TrimEnd('\r', '\n');
        }
    }
}
