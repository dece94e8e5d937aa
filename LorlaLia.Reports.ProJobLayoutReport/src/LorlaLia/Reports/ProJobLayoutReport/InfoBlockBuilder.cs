/*
 * Builds the three-column PDF table that heads a job layout page: a barcode of the job code and a
 * title, then job, client and layout figures read from the job, the current unique layout and the
 * shared processed results holder. The one public method creates and styles the table, prepares
 * the special cells and then adds cells in a fixed order, which iTextSharp places left to right,
 * wrapping rows by column span. Numbers become text through string concatenation, a fixed
 * percentage format and the injected measurement converter.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report.Interfaces;
using System.Linq;

namespace LorlaLia.Reports.ProJobLayoutReport
{
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        /// <summary>
        /// Supplies the list of all unique sheets and the job-wide usage statistics; its
        /// UsageStatistics is read directly with no null check, so it must already hold results
        /// when the block is built.
        /// </summary>
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly IUniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory,
            IProcessedJobResultsHolder processedJobResultsHolder,
            IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
            IConvertMeasurementToText convertMeasurementToText, IPdfCellExtensions pdfCellExtensions)
        {
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _pdfCellExtensions = pdfCellExtensions;
            _processedJobResultsHolder = processedJobResultsHolder;
            _uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
            _convertMeasurementToText = convertMeasurementToText;
        }

        /*
       * Builds the sheet grouping and information block information section of the PDF layout
       */
        public PdfPTable BuildInfoBlockHeader(IJob job, Font smallFont, Font headerFont,
            IUniqueOptimizedSheet currentLayout, Font barcodeFont)
        {
            // Creates table for information block area
            var listInfoCols = new List<float> {30f, 30f, 30f};

            // This cell is the template for cells added as bare phrases; cells passed in as
            // PdfPCell objects keep their own settings instead.
            var defaultCell = _pdfCellFactory.CreateDefaultCell();
            // Creates PDF table object to hold information and items in each cell
            var infoTable = _pdfTableFactory.Create(3, defaultCell, _rightToLeftText.TextLeftToRight, listInfoCols);

            // Spans the full available width, and HeaderRows 0 means no row repeats when the table
            // breaks across pages.
            infoTable.WidthPercentage = 100;
            infoTable.HeaderRows = 0;
            // Alignment 0 is left alignment in iTextSharp, and it applies only to the cells added
            // as phrases further down.
            infoTable.DefaultCell.HorizontalAlignment = 0;
            _pdfCellExtensions.SetPadding(infoTable.DefaultCell, 10f, 0f, 0f, 5f);
            // Run direction comes from the right-to-left helper, so the column order flips for
            // right-to-left languages.
            infoTable.RunDirection = _rightToLeftText.RunDirection;

            // A tab with no border acts as an invisible spacer cell in the grid.
            var emptyPdpCell = _pdfCellFactory.Create("\t");
            emptyPdpCell.Border = 0;

            var emptyBorderedPdfCell = _pdfCellFactory.Create("\t");
            emptyBorderedPdfCell.Border = 1;
            emptyBorderedPdfCell.BorderWidth = 1;

            // Spans two columns, so with the one-column title cell it fills the first row exactly.
            var barcodePdpCell = new PdfPCell(_phraseFactory.Create("*" + job.Details.Code + "*", barcodeFont))
                                     {Border = 0, Colspan = 2, HorizontalAlignment = 0};
            _pdfCellExtensions.SetBorderWidth(barcodePdpCell, 0, 0, 0, 0);
            _pdfCellExtensions.SetPadding(barcodePdpCell, 10f, 0f, 0f, 0f);

            var pdpCellJobLayoutTitle = new PdfPCell(_phraseFactory.Create(Resources.JobLayout, headerFont))
                                            {Border = 0, Colspan = 1, HorizontalAlignment = 0};
            _pdfCellExtensions.SetPadding(pdpCellJobLayoutTitle, 0f, 0f, 5f, 0f);
            // Wrapping is turned off only when the text runs left to right.
            pdpCellJobLayoutTitle.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetBorderWidth(pdpCellJobLayoutTitle, 0, 0, 0, 0);

            // Gets current layouts group numbers
            var layoutGroups = _uniqueLayoutDisplayGenerator.Generate(_processedJobResultsHolder.UniqueOptimizedSheets,
                                                                        currentLayout);

            // Spans two columns, sitting beside the one-column client name cell.
            var pdpCellSheetGroupTitle = new PdfPCell(_phraseFactory.Create(layoutGroups, smallFont))
                                             {Border = 0, Colspan = 2, HorizontalAlignment = 0};
            pdpCellSheetGroupTitle.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(pdpCellSheetGroupTitle, 10f, 0f, 0f, 5f);

            // Spans three columns, and one of its padding values is negative, which pulls the
            // reference text closer to its neighbour.
            var pdpCellBuildReference = new PdfPCell(
                _phraseFactory
                    .Create(
                        Resources.JobReference + Resources.Separator + "\t" + job.Details.Reference,
                        smallFont)) {Border = 0, Colspan = 3, HorizontalAlignment = 0};
            pdpCellBuildReference.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(pdpCellBuildReference, 10f, 0f, -10f, 5f);

            // Populate info block
            infoTable.AddCell(barcodePdpCell);
            infoTable.AddCell(pdpCellJobLayoutTitle);
            infoTable.AddCell(emptyPdpCell);

            infoTable.AddCell(emptyPdpCell);
            infoTable.AddCell(emptyPdpCell);
            infoTable.AddCell(pdpCellBuildReference);
            // Client name
            infoTable.AddCell(_phraseFactory.Create(Resources.ClientName + Resources.Separator + "\t" + job.Client.Name,
                                                    smallFont));
            infoTable.AddCell(pdpCellSheetGroupTitle);
            // Date required
            infoTable.AddCell(
                _phraseFactory.Create(
                    Resources.DateRequired + Resources.Separator + "\t" + job.Details.DateRequired.ToShortDateString(),
                    smallFont));
            infoTable.AddCell(_phraseFactory
                                  .Create(
                                      Resources.Occurances + Resources.Separator + "\t" +
                                      currentLayout.Occurances, smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.TotalSheets + Resources.Separator + "\t" +
                    _processedJobResultsHolder.UsageStatistics.SheetsTotal, smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.PhoneNumber + Resources.Separator + "\t" + job.Client.Phone, smallFont));
            // Count() walks the layout panels through LINQ to get the number of pieces on this
            // sheet.
            infoTable.AddCell(_phraseFactory.Create(
                Resources.SheetPieces + Resources.Separator + "\t" +
                currentLayout.LayoutPanels.Count(), smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.JobPieces + Resources.Separator + "\t" +
                    _processedJobResultsHolder.UsageStatistics.NumberOfPlacedPieces, smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.FaxNumber + Resources.Separator + "\t" + job.Client.Fax, smallFont));
            // The wastage is held as a fraction and multiplied by 100; the 0.0# format keeps one
            // to two decimals, so 0.12345 prints as 12.35% and 0.5 as 50.0%, using the culture's
            // decimal separator.
            infoTable.AddCell(_phraseFactory.Create(
                Resources.LayoutWasteage + Resources.Separator + "\t" +
                    string.Format("{0:0.0#}",
                                    currentLayout.UsageStatistics.SheetWastagePercentage*
                                      100.0) + "%", smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.JobWastage + Resources.Separator + "\t" +
                    string.Format("{0:0.0#}",
                                    _processedJobResultsHolder.UsageStatistics.
                                      SheetWastagePercentage*100.0) + "%", smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.CellNo + Resources.Separator + "\t" + job.Client.Cell, smallFont));
            // Cut lengths are stored in a base measure, and the converter chooses the unit and
            // text shown.
            infoTable.AddCell(_phraseFactory.Create(
                Resources.SheetCutLength + Resources.Separator + "\t" +
                    _convertMeasurementToText.ConvertBaseMeasureToString(
                        currentLayout.UsageStatistics.CutLength), smallFont));
            infoTable.AddCell(_phraseFactory.Create(
                Resources.JobCutLength + Resources.Separator + "\t" +
                    _convertMeasurementToText.ConvertBaseMeasureToString(
                        _processedJobResultsHolder.UsageStatistics.CutLength), smallFont));

            // Border value 1 is the top border in iTextSharp, so these spacer cells draw a
            // one-point line across the table.
            var pdpCellTypeAsDouble = new PdfPCell(new Phrase("\t"))
                                          {Border = 1};
            _pdfCellExtensions.SetPadding(pdpCellTypeAsDouble, 0, 0, 0, 5f);
            pdpCellTypeAsDouble.BorderWidth = 1f;
            // Three one-column cells make a full row, closing the block with a line across all
            // columns.
            infoTable.AddCell(pdpCellTypeAsDouble);
            infoTable.AddCell(pdpCellTypeAsDouble);
            infoTable.AddCell(pdpCellTypeAsDouble);
            // The caller owns the returned table and decides where to add it in the document.
            return infoTable;
        }
    }
}
