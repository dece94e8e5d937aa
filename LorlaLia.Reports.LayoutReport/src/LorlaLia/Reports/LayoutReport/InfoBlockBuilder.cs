using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Reports.LayoutReport
{
    /// <summary>
    /// Builds the job details block beside the layout summary: a title and the layout's groups
    /// over two columns that set the job's reference, client and date, and this layout's figures
    /// beside the whole job's.
    /// </summary>
    public class InfoBlockBuilder
    {
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly IUniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;
        private readonly IUniqueOptimizedSheet _currentLayout;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly Layout _report;

        public InfoBlockBuilder(IArialFontFactory arialFontFactory, IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory, IProcessedJobResultsHolder processedJobResultsHolder,
            IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator, IUniqueOptimizedSheet currentLayout,
            IConvertMeasurementToText convertMeasurementToText, IPdfCellExtensions pdfCellExtensions, Layout report)
        {
            _arialFontFactory = arialFontFactory;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
            _currentLayout = currentLayout;
            _convertMeasurementToText = convertMeasurementToText;
            _pdfCellExtensions = pdfCellExtensions;
            _report = report;
        }

        /// <summary>
        /// Cells fill the two columns row by row, so each pair of Add calls is one row: the layout's
        /// figure on the left and the job's on the right.
        /// </summary>
        public PdfPTable createInfoBlockTable(IJob job, Font font, Font headerFont)
        {
            var table = _pdfTableFactory.Create(2, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float> { 50f, 50f });
            table.WidthPercentage = 100;
            table.RunDirection = _rightToLeftText.RunDirection;
            _pdfCellExtensions.SetPadding(table.DefaultCell, 10f, 0f, 0f, 5f);

            var titleCell = new PdfPCell(_phraseFactory.Create(Resources.JobLayout, headerFont)) { Border = 0, Colspan = 2 };
            _pdfCellExtensions.SetPadding(titleCell, 10f, 0f, 0f, 5f);
            table.AddCell(titleCell);
            var groupsCell = new PdfPCell(_phraseFactory.Create(_uniqueLayoutDisplayGenerator.Generate(_processedJobResultsHolder.UniqueOptimizedSheets, _currentLayout), font)) { Border = 0, Colspan = 2 };
            _pdfCellExtensions.SetPadding(groupsCell, 10f, 0f, 0f, 5f);
            table.AddCell(groupsCell);

            // The block shares the page with the layout summary, so each of its columns is given a
            // quarter of the page width to trim its texts to.
            var columnWidth = _report.Settings.PageSize.Size.Width / 4;
            IUsageStatistics jobStatistics = _processedJobResultsHolder.UsageStatistics;
            Add(table, Resources.JobReference, job.Details.Reference, font, columnWidth);
            Add(table, Resources.ClientName, job.Client.Name, font, columnWidth);
            Add(table, Resources.Occurances, _currentLayout.Occurances, font, columnWidth);
            Add(table, Resources.DateRequired, job.Details.DateRequired.ToShortDateString(), font, columnWidth);
            Add(table, Resources.SheetPieces, _currentLayout.LayoutPanels.Count(), font, columnWidth);
            Add(table, Resources.JobPieces, jobStatistics.NumberOfPlacedPieces, font, columnWidth);
            // The wastage is a fraction, shown as a percentage with one or two decimals.
            Add(table, Resources.LayoutWasteage, string.Format("{0:0.0#}%", _currentLayout.UsageStatistics.SheetWastagePercentage * 100.0), font, columnWidth);
            Add(table, Resources.JobWastage, string.Format("{0:0.0#}%", jobStatistics.SheetWastagePercentage * 100.0), font, columnWidth);
            Add(table, Resources.SheetCutLength, _convertMeasurementToText.ConvertBaseMeasureToString(_currentLayout.UsageStatistics.CutLength), font, columnWidth);
            Add(table, Resources.JobCutLength, _convertMeasurementToText.ConvertBaseMeasureToString(jobStatistics.CutLength), font, columnWidth);
            return table;
        }

        /// <summary>
        /// The text is measured in Arial at the font's size and trimmed with the report's ellipsis.
        /// </summary>
        private void Add(PdfPTable table, string label, object value, Font font, float width)
        {
            var text = label + Resources.Separator + "\t" + value;
            table.AddCell(_phraseFactory.Create(_report.TrimTextToFit(ref text, _arialFontFactory.Get(), font.Size, width, false), font));
        }
    }
}
