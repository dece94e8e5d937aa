namespace LorlaLia.Reports.JobSummaryReport
{
    internal static class Constants
    {
        public const string TabDelimiter = "\t";

        internal static class Punctuation
        {
            public const string NewLine = "\n";
        }

        /// <summary>
        /// Keys of the summary tables: the sheets of the job and its edging.
        /// </summary>
        internal static class PlugInModelOrigins
        {
            public const string PlugInReportsAvailable = "PlugInReportsAvailable";
            public const string PlugInReportsSelectable = "PlugInReportsSelectable";
        }
    }
}
