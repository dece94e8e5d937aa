/*
 * Builds the header block at the top of the cutting-list PDF as a five-column iTextSharp table.
 * BuildInfoBlockHeader lays out a centred title row and a blank row. It then adds six rows that
 * pair job and client details on the left with usage statistics from the processed results on the
 * right, with an empty middle column between them. The injected factories create the cells,
 * phrases and table, the right-to-left helper sets the table's run direction, and the measurement
 * converter formats the cut length.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.CuttingListHolesGroovingReport
{
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private IPdfCellExtensions _pdfCellExtensions;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory,
            IConvertMeasurementToText convertMeasurementToText, IPdfCellExtensions pdfCellExtensions)
        {
            _pdfCellExtensions = pdfCellExtensions;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _convertMeasurementToText = convertMeasurementToText;
        }

        public PdfPTable BuildInfoBlockHeader(IJob job, IProcessedJobResultsHolder processedJobResultsHolder, Font defaultFont, Font headerFont)
        {
            var emptyCell = _pdfCellFactory.CreateDefaultCell();

            // The relative widths 20, 25, 10, 20 and 25 add up to 100, so each column gets that
            // percentage of the table width. The 10 column holds only spacer cells and acts as a
            // gap between the two label and value pairs.
            var infoBlockTable = _pdfTableFactory.Create(5, emptyCell, _rightToLeftText.TextLeftToRight, new List<float> { 20, 25, 10, 20, 25 });
            infoBlockTable.WidthPercentage = 100.0f;
            // No rows are marked as header rows, so nothing in this block repeats if the table
            // breaks across pages.
            infoBlockTable.HeaderRows = 0;
            infoBlockTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            // Phrases added directly with AddCell take their alignment and padding from
            // DefaultCell, so these settings shape every label and value cell below.
            _pdfCellExtensions.SetPadding(infoBlockTable.DefaultCell, 10, 0, 0, 0);
            infoBlockTable.RunDirection = _rightToLeftText.RunDirection;

            var spaceCell = _pdfCellFactory.Create(" ");
            spaceCell.Border = 0;

            var spaceCellWithBorder = _pdfCellFactory.Create(" ");
            spaceCellWithBorder.Border = 1;
            spaceCellWithBorder.BorderWidth = 1;

            var cell = new PdfPCell(_phraseFactory.Create(Languages.Properties.Resources.CuttingList, headerFont));
            cell.Border = 0;
            // Spanning all five columns fills a complete row by itself, so the title sits alone,
            // centred over the whole width.
            cell.Colspan = 5;
            _pdfCellExtensions.SetPadding(cell, 0, 0, 0, 5);
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            _pdfCellExtensions.SetBorderWidth(cell, 0, 0, 0, 0.5f);
            infoBlockTable.AddCell(cell);

            // Five borderless space cells make one blank row between the title and the data. Every
            // row must get exactly five cells, because iTextSharp does not render an incomplete
            // final row. Adding or removing a field means keeping the cell count a multiple of
            // five.
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(spaceCell);

            // Each data row follows the same pattern: a label with separator, its value, a spacer,
            // then a second label with separator and its value.
            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.JobReference + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Details.Reference, defaultFont));
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.TotalSheets + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(processedJobResultsHolder.UsageStatistics.SheetsTotal.ToString(), defaultFont));

            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.ClientName + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Name, defaultFont));
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.JobPieces + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(processedJobResultsHolder.UsageStatistics.NumberOfPlacedPieces.ToString(), defaultFont));

            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.PhoneNumber + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Phone, defaultFont));
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.JobWastage + Languages.Properties.Resources.Separator, defaultFont));
            // The ratio is scaled to a percentage with two decimals, so 0.1234 becomes 12.34 %.
            // The decimal mark follows the current culture.
            infoBlockTable.AddCell(_phraseFactory.Create(string.Format("{0:f2} %", processedJobResultsHolder.UsageStatistics.SheetWastagePercentage * 100), defaultFont));

            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.FaxNumber + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Fax, defaultFont));
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.JobCutLength + Languages.Properties.Resources.Separator, defaultFont));
            // The cut length goes through the measurement converter instead of ToString, so its
            // text comes from the converter rather than being a raw number.
            infoBlockTable.AddCell(_phraseFactory.Create(_convertMeasurementToText.ConvertBaseMeasureToString(processedJobResultsHolder.UsageStatistics.CutLength), defaultFont));

            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.Address + Languages.Properties.Resources.Separator, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Address, defaultFont));
            infoBlockTable.AddCell(spaceCell);
            infoBlockTable.AddCell(_phraseFactory.Create(Languages.Properties.Resources.DateRequired + Languages.Properties.Resources.Separator, defaultFont));
            // ToShortDateString formats the date with the current culture's short date pattern.
            infoBlockTable.AddCell(_phraseFactory.Create(job.Details.DateRequired.ToShortDateString(), defaultFont));

            return infoBlockTable;
        }
    }
}
