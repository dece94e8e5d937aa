/*
 * Builds a landscape A4 job summary PDF with iTextSharp. The constructor sets the base report's
 * page settings and creates an InfoBlockBuilder. GenerateContents then adds two tables to the
 * document: a narrow permutation-matrix heading from that builder, followed by an electrode
 * specification grid filled from the nested dictionary the data generator returns. The grid is
 * flat: each outer key, each inner key and each detail string becomes one cell in turn, and the
 * five-column table wraps them into rows, so the row layout depends on how many entries each level
 * holds.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Reports.JobSummaryReport
{
    public class Summary : Report.Report
    {
        private readonly IJob job;
        private readonly IPageSizeFactory pageSizeFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IArialFontFactory arialFontFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPdfTableFactory pdfTableFactory;
        /// <summary>
        /// Created in the constructor with this report and the shared factories; in this class only
        /// HeadPermutationMatricesTable uses it.
        /// </summary>
        private readonly InfoBlockBuilder infoBlockBuilder;
        private readonly IPdfCellExtensions pdfCellExtensions;
        private readonly IJobSummaryReportDataGenerator jobSummaryReportDataGenerator;

        public Summary(IJob job,
            IPageSizeFactory pageSizeFactory,
            IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder,
            IReportSectionFooterBuilder reportSectionFooterBuilder,
            IRightToLeftText rightToLeftText,
            IArialFontFactory arialFontFactory,
            IPhraseFactory phraseFactory,
            IPdfCellFactory pdfCellFactory,
            IPdfTableFactory pdfTableFactory,
            IProcessedJobResultsHolder jobResultsHolder,
            IConvertMeasurementToText convertMeasurementToText,
            IPdfCellExtensions pdfCellExtensions,
            IJobSummaryReportDataGenerator jobSummaryReportDataGenerator)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            this.job = job;
            // Assigned before SetPageSize, which reads this field; moving it below that call would
            // have CreateA4 invoked on a null reference.
            this.pageSizeFactory = pageSizeFactory;
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellFactory = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;

            SetPageSize();
            // SetPageMargins reuses the left value for top and bottom, so this call makes all four
            // margins 20.
            SetPageMargins(20f, 20f);

            SetPageOrientation();
            Settings.ShowFooter = true;

            this.pdfCellExtensions = pdfCellExtensions;
            this.jobSummaryReportDataGenerator = jobSummaryReportDataGenerator;

            // Built last, once every field it receives has been assigned, and given this report
            // itself along with the factories.
            infoBlockBuilder = new InfoBlockBuilder(this, pdfTableFactory, rightToLeftText, pdfCellFactory, phraseFactory,
                                                    jobResultsHolder, pdfCellExtensions, jobSummaryReportDataGenerator);
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        private void SetPageMargins(float left, float right)
        {
            Settings.Margin.Right = right;
            Settings.Margin.Left = left;
            // Top and bottom take the left value because the method has no separate parameters for
            // them.
            Settings.Margin.Top = left;
            Settings.Margin.Bottom = left;
        }

        private void SetPageSize()
        {
            Settings.PageSize = pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Receives its fonts by position from GenerateContents, so titleFont is the 14-point font,
        /// subTitleFont gets the 12-point normal font and headerFont gets the 12-point bold font.
        /// </summary>
        private PdfPTable ElectrodeSpecificationsTable(Font titleFont, Font subTitleFont, Font headerFont, Dictionary<string, Dictionary<string, List<string>>> electrodesBasicData)
        {
            PdfPCell tableMargin = EmptyTopMarginCell(10);

            // Five columns with relative widths 6:1:1:3:3, so the first column gets 6/14 of the
            // table width. The default cell comes from the static PdfPCell template.
            PdfPTable electrodeSpecificationsTable = pdfTableFactory.Create(5, PdfPCell(), rightToLeftText.TextLeftToRight, new List<float> { 6f, 1f, 1f, 3f, 3f });
            electrodeSpecificationsTable.SpacingBefore = 10;
            electrodeSpecificationsTable.HorizontalAlignment = Element.ALIGN_CENTER;
            electrodeSpecificationsTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            // Five borderless spacer cells fill the first row exactly, which leaves a 10-unit gap
            // above the data.
            electrodeSpecificationsTable.AddCell(tableMargin);
            electrodeSpecificationsTable.AddCell(tableMargin);
            electrodeSpecificationsTable.AddCell(tableMargin);
            electrodeSpecificationsTable.AddCell(tableMargin);
            electrodeSpecificationsTable.AddCell(tableMargin);

            // Cells flow left to right and wrap every five. For example, a symbol, one type and
            // three details make 5 cells and fill one row, while one type with four details makes
            // 6 cells, so one cell spills onto the next row.
            foreach (var outerDictElement in electrodesBasicData)
            {
                PdfPCell elementSymbol = new PdfPCell(phraseFactory.Create(outerDictElement.Key, subTitleFont));
                elementSymbol.MinimumHeight = 20;
                elementSymbol.HorizontalAlignment = Element.ALIGN_CENTER;
                elementSymbol.UseAscender = true;
                pdfCellExtensions.SetPadding(elementSymbol, 5f, 5f, 5f, 5f);
                pdfCellExtensions.SetBorderWidth(elementSymbol, 0.5f, 0.5f, 0.5f, 0.5f);
                electrodeSpecificationsTable.AddCell(elementSymbol);

                electrodeSpecificationsTable.HorizontalAlignment = Element.ALIGN_CENTER;
                // With zero header rows, no row repeats on a new page. This and the alignment
                // above are reapplied with the same values on each pass.
                electrodeSpecificationsTable.HeaderRows = 0;

                AddElectrodeTypes(titleFont, headerFont, electrodeSpecificationsTable, 2, outerDictElement.Value);
            }

            return electrodeSpecificationsTable;
        }

        /// <summary>
        /// Adds one cell per inner key, each followed directly by its detail cells, so a type and
        /// its values stay adjacent in the flowing cell order.
        /// </summary>
        private void AddElectrodeTypes(Font titleFont, Font headerFont, PdfPTable electrodeSpecificationsTable, int rowSpanValue, Dictionary<string, List<string>> electrodeTypes)
        {
            foreach (var electrodeType in electrodeTypes)
            {
                PdfPCell type = new PdfPCell(phraseFactory.Create(electrodeType.Key, headerFont));
                type.MinimumHeight = 20;
                type.HorizontalAlignment = Element.ALIGN_CENTER;
                type.UseAscender = true;
                pdfCellExtensions.SetPadding(type, 3f, 3f, 3f, 3f);
                pdfCellExtensions.SetBorderWidth(type, 0.5f, 0.5f, 0.5f, 0.5f);
                electrodeSpecificationsTable.AddCell(type);

                AddElectrodeDetails(titleFont, electrodeSpecificationsTable, electrodeType.Value);
            }
        }

        private void AddElectrodeDetails(Font titleFont, PdfPTable electrodeSpecificationsTable, List<string> details)
        {
            foreach (string value in details)
            {
                PdfPCell dimensionValue = new PdfPCell(phraseFactory.Create(value, titleFont));
                dimensionValue.MinimumHeight = 20;
                dimensionValue.HorizontalAlignment = Element.ALIGN_CENTER;
                dimensionValue.UseAscender = true;
                pdfCellExtensions.SetPadding(dimensionValue, 3f, 3f, 3f, 3f);

                // The comparison is by value, not position: any entry equal to the last string,
                // including an earlier duplicate, gets the larger padding. On an empty list the
                // loop never runs, so Last is never called.
                if (value.Equals(details.Last()))
                {
                    // Replaces the padding set above, raising the fourth value from 3 to 10.
                    pdfCellExtensions.SetPadding(dimensionValue, 3f, 3f, 3f, 10f);
                }

                pdfCellExtensions.SetBorderWidth(dimensionValue, 0.5f, 0.5f, 0.5f, 0.5f);
                electrodeSpecificationsTable.AddCell(dimensionValue);
            }
        }

        /// <summary>
        /// Builds a one-column table holding a single bordered cell with the permutation matrix
        /// title.
        /// </summary>
        private PdfPTable HeadPermutationMatricesTable(Font titleFont, Font headerFont)
        {
            PdfPTable headPermutationMatricesTable = pdfTableFactory.Create(1, pdfCellFactory.CreateDefaultCell2(), rightToLeftText.TextLeftToRight, new List<float> { 1f });
            headPermutationMatricesTable.SpacingBefore = 10;
            headPermutationMatricesTable.HorizontalAlignment = Element.ALIGN_LEFT;
            // Takes 15 percent of the available width and sits at the left edge.
            headPermutationMatricesTable.WidthPercentage = 15;

            // The content comes from InfoBlockBuilder.PermutationMatrixTitle for this report's
            // job, and the two fonts pass straight through to it.
            PdfPCell headerLeft = new PdfPCell(infoBlockBuilder.PermutationMatrixTitle(job, titleFont, headerFont));
            headerLeft.MinimumHeight = 20;
            headerLeft.HorizontalAlignment = Element.ALIGN_CENTER;
            pdfCellExtensions.SetPadding(headerLeft, 5f, 5f, 5f, 15f);
            pdfCellExtensions.SetBorderWidth(headerLeft, 0.5f, 0.5f, 0.5f, 0.5f);
            headPermutationMatricesTable.AddCell(headerLeft);

            return headPermutationMatricesTable;
        }

        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            // All four fonts share one Arial base font and differ only in size and style.
            BaseFont baseFont = arialFontFactory.Get();

            Font titleFont = new Font(baseFont, 14);
            Font subTitleFont = new Font(baseFont, 12, Font.BOLD);
            Font headerFont = new Font(baseFont, 12, Font.NORMAL);
            Font boldFont = new Font(baseFont, 12, Font.BOLD);

            // Outer keys become the symbol cells, inner keys become the type cells and each list
            // supplies the detail cells.
            Dictionary<string, Dictionary<string, List<string>>> electrodesBasicData = jobSummaryReportDataGenerator.GetPlugInDataTypes();

            // The heading table is added first so it appears above the electrode grid.
            document.Add(HeadPermutationMatricesTable(titleFont, subTitleFont));
            document.Add(ElectrodeSpecificationsTable(titleFont, headerFont, boldFont, electrodesBasicData));
        }

        /// <summary>
        /// Template passed to the table factory as the electrode grid's default cell, with a 0.5
        /// grey border and centred text.
        /// </summary>
        private static PdfPCell PdfPCell()
        {
            PdfPCell retVal = new PdfPCell();
            // Padding sets all four sides to 2, and the lines below then raise top and bottom to 3
            // while left and right stay at 2.
            retVal.Padding = 2f;
            retVal.HorizontalAlignment = Element.ALIGN_CENTER;
            retVal.PaddingTop = 3f;
            retVal.PaddingBottom = 3f;
            retVal.PaddingLeft = 2f;
            retVal.PaddingRight = 2f;
            retVal.BorderWidth = 0.5f;
            retVal.BorderWidthBottom = 0.5f;
            retVal.BorderColor = new BaseColor(128, 128, 128);
            retVal.UseAscender = true;
            return retVal;
        }

        /// <summary>
        /// Border 0 hides the cell lines, so only its minimum height shows, as blank vertical space
        /// (10 by default).
        /// </summary>
        private PdfPCell EmptyTopMarginCell(int height = 10)
        {
            PdfPCell retVal = pdfCellFactory.Create("");
            retVal.MinimumHeight = height;
            retVal.Border = 0;
            retVal.UseAscender = true;
            return retVal;
        }
    }
}
