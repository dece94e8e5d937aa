/*
 * Lays out the header block of a cutting-list PDF as a five-column iTextSharp table. The
 * constructor only stores its factories and helpers. BuildTable fetches header data for the job
 * and its processed results once, then adds cells in order. First comes a title row spanning all
 * columns, then a blank row, then five rows that each hold two title/value pairs split by an empty
 * middle column.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using System.Collections.Generic;
namespace LorlaLia.Reports.CuttingListReport
{
    public class HeaderTableBuilder
    {

        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly ICuttingListReportDataGenerator _cuttingListReportDataGenerator;

        public HeaderTableBuilder(
            IPdfTableFactory pdfTableFactory,
            IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory ,
            IPdfCellExtensions pdfCellExtensions,
            ICuttingListReportDataGenerator cuttingListReportDataGenerator)
        {
            this._pdfCellExtensions = pdfCellExtensions;
            this._cuttingListReportDataGenerator = cuttingListReportDataGenerator;
            this._pdfTableFactory = pdfTableFactory;
            this._rightToLeftText = rightToLeftText;
            this._pdfCellFactory = pdfCellFactory;
            this._phraseFactory = phraseFactory;
        }
    
        /// <summary>
        /// Every row must get exactly five cells, because the table fills left to right and wraps
        /// after the fifth. If one cell is dropped or added, every later pair shifts into the wrong
        /// columns. Only the title uses headerFont; every section cell uses defaultFont.
        /// </summary>
        public PdfPTable BuildTable(
             IJob job,
            IProcessedJobResultsHolder processedJobResultsHolder,
            Font defaultFont,
            Font headerFont)
        {
            var headerTableFirstCell = _pdfCellFactory.CreateDefaultCell();

            // The widths are relative and sum to 9.5, giving left title 2/9.5 (about 21%), left
            // value 3/9.5 (about 32%), spacer 1/9.5 (about 11%), right title 2/9.5 and right value
            // 1.5/9.5 (about 16%).
            var headerPdfTable = _pdfTableFactory.Create(5, headerTableFirstCell, _rightToLeftText.TextLeftToRight,
                    new List<float>() {
                2,
                3.0f,
                1f,
                2f ,
                1.5f
                    
                       });   
            
            headerPdfTable.WidthPercentage = 100f;
            // The value 2 is iText's Element.ALIGN_RIGHT. With WidthPercentage at 100 it only
            // shows if the width is reduced.
            headerPdfTable.HorizontalAlignment = 2; 
            headerPdfTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_JUSTIFIED;
            // The run direction comes from the text-direction helper, so it decides whether the
            // pairs read from the left or the right edge.
            headerPdfTable.RunDirection = _rightToLeftText.RunDirection;

            var tableBorderWidth = 1;

                    // Cells added from a Phrase take their settings from DefaultCell, so this
                    // one-unit border on every side applies to all section title and value cells.
                    _pdfCellExtensions.SetBorderWidth(headerPdfTable.DefaultCell, tableBorderWidth, tableBorderWidth, tableBorderWidth, tableBorderWidth);

                    // This borderless cell fills the spacer column and the blank row.
                    var emptyCell = _pdfCellFactory.Create("");
                    emptyCell.Border = PdfPCell.NO_BORDER;

                    // The header data is read once. Section1 through Section10 are each read below
                    // for both Title and Value.
                    var headerData = _cuttingListReportDataGenerator.GetHeaderData(job, processedJobResultsHolder);
                    // job name
                    var titleCell = new PdfPCell(_phraseFactory.Create(headerData.OptimizationName,
                       headerFont));
                    titleCell.Border = PdfPCell.NO_BORDER;
                    // Spanning all five columns lets this single cell complete the first row on
                    // its own.
                    titleCell.Colspan = 5;
                    titleCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    
                    _pdfCellExtensions.SetBorderWidth(titleCell, 1, 1, 1, 1);
                    _pdfCellExtensions.SetPadding(titleCell, 0, 1, 0, 0);

                    headerPdfTable.AddCell(titleCell);
                    // These five empty cells make a full blank row between the title and the data
                    // pairs.
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(emptyCell);

                    // Odd-numbered sections go in the left pair and even-numbered ones in the
                    // right pair. For example, this row holds Section1 then Section2, with the
                    // empty cell as the third of its five cells.
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section1.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section1.Value, defaultFont));
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section2.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section2.Value, defaultFont));

                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section3.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section3.Value, defaultFont));
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section4.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section4.Value, defaultFont));

                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section5.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section5.Value, defaultFont));
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section6.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section6.Value, defaultFont));

                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section7.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section7.Value, defaultFont));
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section8.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section8.Value, defaultFont));

                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section9.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section9.Value, defaultFont));
                    headerPdfTable.AddCell(emptyCell);
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section10.Title, defaultFont));
                    headerPdfTable.AddCell(_phraseFactory.Create(headerData.Section10.Value, defaultFont));



            // The table is only built and returned. Adding it to a document is left to the caller.
            return headerPdfTable;
        }
    }

}
