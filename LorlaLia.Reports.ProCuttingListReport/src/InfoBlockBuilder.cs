using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.ProCuttingListReport
{
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IPdfCellExtensions _pdfCellExtensions;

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

        /// <summary>
        /// The job's details and totals in rows of label, value, spacer, label, value, under the
        /// job code as a barcode and the title.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(IJob job, IProcessedJobResultsHolder processedJobResultsHolder, Font defaultFont, Font headerFont, Font barcodeFont)
        {
            var infoBlockTable = _pdfTableFactory.Create(5, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float> { 20, 25, 10, 20, 25 });
            infoBlockTable.WidthPercentage = 100.0f;
            infoBlockTable.HeaderRows = 0;
            infoBlockTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            _pdfCellExtensions.SetPadding(infoBlockTable.DefaultCell, 10, 0, 0, 0);
            infoBlockTable.RunDirection = _rightToLeftText.RunDirection;

            var spaceCell = _pdfCellFactory.Create(" ");
            spaceCell.Border = 0;

            // The asterisks are the Code 39 start and stop characters, so the barcode font renders
            // the job code as a scannable symbol.
            var barcodeCell = new PdfPCell(_phraseFactory.Create("*" + job.Details.Code + "*", barcodeFont)) { Border = 0, Colspan = 2 };
            _pdfCellExtensions.SetPadding(barcodeCell, 0, 0, 0, 5);
            var titleCell = new PdfPCell(_phraseFactory.Create(Resources.CuttingList, headerFont)) { Border = 0, Colspan = 3 };
            _pdfCellExtensions.SetPadding(titleCell, 0, 0, 0, 5);
            titleCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            infoBlockTable.AddCell(barcodeCell);
            infoBlockTable.AddCell(titleCell);

            var statistics = processedJobResultsHolder.UsageStatistics;
            AddRow(infoBlockTable, spaceCell, defaultFont, Resources.JobReference, job.Details.Reference, Resources.TotalSheets, statistics.SheetsTotal.ToString());
            AddRow(infoBlockTable, spaceCell, defaultFont, Resources.ClientName, job.Client.Name, Resources.JobPieces, statistics.NumberOfPlacedPieces.ToString());
            AddRow(infoBlockTable, spaceCell, defaultFont, Resources.PhoneNumber, job.Client.Phone, Resources.JobWastage, string.Format("{0:f2} %", statistics.SheetWastagePercentage * 100));
            AddRow(infoBlockTable, spaceCell, defaultFont, Resources.FaxNumber, job.Client.Fax, Resources.JobCutLength, _convertMeasurementToText.ConvertBaseMeasureToString(statistics.CutLength));
            AddRow(infoBlockTable, spaceCell, defaultFont, Resources.Address, job.Client.Address, Resources.DateRequired, job.Details.DateRequired.ToShortDateString());
            return infoBlockTable;
        }

        private void AddRow(PdfPTable table, PdfPCell spaceCell, Font font, string label1, string value1, string label2, string value2)
        {
            table.AddCell(_phraseFactory.Create(label1 + Resources.Separator, font));
            table.AddCell(_phraseFactory.Create(value1, font));
            table.AddCell(spaceCell);
            table.AddCell(_phraseFactory.Create(label2 + Resources.Separator, font));
            table.AddCell(_phraseFactory.Create(value2, font));
        }
    }
}
