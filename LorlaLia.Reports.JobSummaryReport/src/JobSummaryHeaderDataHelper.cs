using System.Linq;

namespace LorlaLia.Reports.JobSummaryReport
{
    internal static class JobSummaryHeaderDataHelper
    {
        /// <summary>
        /// The fields go one to a line in the order given; the last element, the alert message,
        /// brings its own line break.
        /// </summary>
        public static JobSummaryHeaderData FormatReportOutputStringFromElements(params string[] elements)
        {
            var fields = elements.Take(elements.Length - 1);
            return new JobSummaryHeaderData(string.Join(Constants.Punctuation.NewLine, fields) + elements.Last());
        }
    }
}
