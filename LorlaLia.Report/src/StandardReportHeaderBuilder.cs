#region using

using iTextSharp.text;
using iTextSharp.text.pdf;

#endregion

namespace LorlaLia.Report
{
    /// <summary>
    /// Standard report header builder.
    /// </summary>
    public class StandardReportHeaderBuilder
    {
        /// <summary>
        /// Initializes a new instance of the StandardReportHeaderBuilder class.
        /// </summary>
        public StandardReportHeaderBuilder()
        {
        }

        /// <summary>
        /// Builds the header table.
        /// </summary>
        /// <param name="document">Document.</param>
        /// <param name="writer">Writer.</param>
        /// <returns>Header as a PdfPTable.</returns>
        public PdfPTable BuildHeaderTable(Document document, PdfWriter writer)
        {
            // Always returns null, so callers have to deal with a missing header table.
            return null;
        }
    }
}
