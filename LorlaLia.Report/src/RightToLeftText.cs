#region Using Directives

using iTextSharp.text.pdf;

using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;

using System.Text.RegularExpressions;

using System.ComponentModel.Composition;

#endregion

namespace LorlaLia.Report
{
    /// <summary>
    /// Check if it's a RightToLeft language
    /// </summary>
    public class RightToLeftText : IRightToLeftText
    {
        /// <summary>
        /// Must be kept in step with the pattern in ReportSectionFooterBuilder, because both decide
        /// the direction from the same resource.
        /// </summary>
        private const string Regex = @"[\u0600-\u06FF,\u0590-\u05FF]+";

        /// <summary>
        /// Initializes a new instance of the <see cref="RightToLeftText" /> class.
        /// </summary>
        public RightToLeftText()
        {
        }

        /// <summary>
        /// Gets right to left direction, if the language is right to left.
        /// </summary>
        public int RunDirection
        {
            // The check runs again on every read, so the result follows the resource culture that
            // is current at that moment.
            get
            {
                if (Resources.JobSummary != null && System.Text.RegularExpressions.Regex.IsMatch(Resources.JobSummary, Regex, RegexOptions.IgnoreCase))
                {
                    return PdfWriter.RUN_DIRECTION_RTL;
                }

                return PdfWriter.RUN_DIRECTION_LTR;
            }
        }

        /// <summary>
        /// Gets flag inidicating if text is left to right. This should be false if the language is right to left.
        /// </summary>
        public bool TextLeftToRight
        {
            // Always the opposite of the RTL case of RunDirection, since it is the same test on
            // the same resource.
            get
            {
                if (Resources.JobSummary != null && System.Text.RegularExpressions.Regex.IsMatch(Resources.JobSummary, Regex, RegexOptions.IgnoreCase))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
