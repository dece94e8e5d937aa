/*
 * Builds the small three-column PDF table that heads a layout page of the job layout report. It
 * mixes job details, figures for the current sheet layout and totals for the whole job.
 * BuildInfoBlockHeader reads the job, the current layout and the shared processed-results holder,
 * and builds each label and value from localized resources. FitText trims every string to a width
 * budget taken from the report's page width. Cells are then added in row order, and text direction
 * and wrapping follow the right-to-left text setting.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Languages.Properties;
using System.Linq;

namespace LorlaLia.Reports.JobLayoutReport2
{
    /// <summary>
    /// Keeps no mutable state: every field is set once in the constructor, and each call to
    /// BuildInfoBlockHeader builds a new table, so it can be called once per layout.
    /// </summary>
    public class InfoBlockBuilder
    {
        /// <summary>
        /// Supplies the page size behind the width budgets and the trimming routine that FitText
        /// delegates to.
        /// </summary>
        private readonly JobLayout _report;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        /// <summary>
        /// Shared optimization results: the unique sheets, the optimizations for each material and
        /// the usage statistics for the whole job.
        /// </summary>
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly IUniqueLayoutDisplayGenerator _layoutDisplayGenerator;
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public InfoBlockBuilder(JobLayout report, IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory, IProcessedJobResultsHolder processedJobResultsHolder,
            IUniqueLayoutDisplayGenerator layoutDisplayGenerator, IConvertMeasurementToText convertMeasurementToText, IPdfCellExtensions pdfCellExtensions)
        {
            _report = report;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _pdfCellExtensions = pdfCellExtensions;
            _processedJobResultsHolder = processedJobResultsHolder;
            _layoutDisplayGenerator = layoutDisplayGenerator;
            _convertMeasurementToText = convertMeasurementToText;
        }

        /// <summary>
        /// Adds the cells strictly left to right, three per row, so the order of the AddCell calls
        /// decides which column each value lands in.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(IJob job, Font smallFont, Font headerFont, IUniqueOptimizedSheet currentLayout)
        {
            PdfPCell cell = _pdfCellFactory.CreateDefaultCell();
            // Equals width / 6, for example 595 / 3 * 4 / 8 ≈ 99.17 pt on a 595 pt page, which
            // leaves a budget of about 89.2 pt for the fields trimmed to reportWidth - 10.
            var reportWidth = _report.Settings.PageSize.Size.Width / 3 * 4 / 8;
            // The relative widths 30:70:100 split the table into 15%, 35% and 50% of its width,
            // and the table itself takes 28% of the page width.
            var table = _pdfTableFactory.Create(3, cell, _rightToLeftText.TextLeftToRight, new List<float> { 30, 70, 100 });
            table.WidthPercentage = 28;
            table.HeaderRows = 12;
            // Alignment 2 (right) and this padding apply only to cells added as phrases; the
            // explicit PdfPCell objects below set their own alignment.
            table.DefaultCell.HorizontalAlignment = 2;
            _pdfCellExtensions.SetPadding(table.DefaultCell, 2, 2, 2, 2);
            table.RunDirection = _rightToLeftText.RunDirection;
            // One borderless blank cell, added three times to form an empty row under the header.
            PdfPCell emptyCell = _pdfCellFactory.Create(" ");
            emptyCell.Border = 0;

            // Spans all three columns so the title fills the first row by itself, centered (1)
            // horizontally and middle-aligned (5) vertically.
            PdfPCell headerCell = new PdfPCell(_phraseFactory.Create(Resources.JobLayout + " " + Resources.LayoutDetails, headerFont));
            headerCell.Border = 0;
            headerCell.Colspan = 3;
            headerCell.VerticalAlignment = 5;
            headerCell.HorizontalAlignment = 1;
            _pdfCellExtensions.SetPadding(headerCell, 2, 2, 2, 2);
            // For left-to-right text the text is kept on one line, so it must be shortened by
            // FitText first or it would spill past the cell.
            headerCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetBorderWidth(headerCell, 1, 1, 1, 1);

            // Built from every unique sheet together with the current layout, so the text can
            // place this layout among the job's sheets.
            var layoutDisplayText = _layoutDisplayGenerator.Generate(_processedJobResultsHolder.UniqueOptimizedSheets, currentLayout);
            // The layout description and job name get a tighter budget than the other fields (0.48
            // of reportWidth minus 4, about 43.6 pt on a 595 pt page).
            PdfPCell layoutDisplayCell = new PdfPCell(_phraseFactory.Create(FitText(ref layoutDisplayText, smallFont, reportWidth * 0.48f - 4), smallFont));
            layoutDisplayCell.Border = 0;
            layoutDisplayCell.VerticalAlignment = 5;
            layoutDisplayCell.HorizontalAlignment = 2;
            layoutDisplayCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(layoutDisplayCell, 2, 2, 2, 2);

            var jobNameText = Resources.JobCode + Resources.Separator + " " + job.Details.Code;
            PdfPCell jobNameCell = new PdfPCell(_phraseFactory.Create(FitText(ref jobNameText, smallFont, reportWidth * 0.48f - 4), smallFont));
            jobNameCell.Border = 0;
            jobNameCell.VerticalAlignment = 5;
            jobNameCell.HorizontalAlignment = 2;
            jobNameCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(jobNameCell, 2, 2, 2, 2);

            // Rows come out as: title; blank row; layout text, job reference, job code; then rows
            // of job detail, current-layout or material figure, and job total.
            table.AddCell(headerCell);
            table.AddCell(emptyCell);
            table.AddCell(emptyCell);
            table.AddCell(emptyCell);
            table.AddCell(layoutDisplayCell);

            var projectText = Resources.JobReference + Resources.Separator + " " + job.Details.Reference;
            table.AddCell(_phraseFactory.Create(FitText(ref projectText, smallFont, reportWidth - 10), smallFont));
            table.AddCell(jobNameCell);

            // The static Equals also copes with null uids. If no material entry matches,
            // materialResult is null and the sheet count below throws a NullReferenceException, so
            // the current layout's material must appear in OptimizationsPerMaterial.
            var materialResult = _processedJobResultsHolder.OptimizationsPerMaterial.FirstOrDefault(material =>
                Equals(material.MaterialUid, currentLayout.Material.MaterialUid));

            // ToShortDateString follows the current culture, so the date's length and order vary
            // by locale before trimming.
            var dateText = Resources.Date + Resources.Separator + " " + job.Details.DateRequired.ToShortDateString();
            table.AddCell(_phraseFactory.Create(FitText(ref dateText, smallFont, reportWidth - 10), smallFont));

            var materialSheetsText = Resources.SheetsOfThisMaterial + Resources.Separator + " " + materialResult.OptimizedSheets.Count();
            table.AddCell(_phraseFactory.Create(FitText(ref materialSheetsText, smallFont, reportWidth - 10), smallFont));

            var totalSheetsText = Resources.TotalSheets + Resources.Separator + " " + _processedJobResultsHolder.UsageStatistics.SheetsTotal;
            table.AddCell(_phraseFactory.Create(FitText(ref totalSheetsText, smallFont, reportWidth - 10), smallFont));

            // Shows the client's phone number in the first column of this row.
            var branchText = Resources.PhoneNumber + Resources.Separator + " " + job.Client.Phone;
            table.AddCell(_phraseFactory.Create(FitText(ref branchText, smallFont, reportWidth - 10), smallFont));

            // Counts the panels placed on this layout only, set beside the job-wide piece total in
            // the third column.
            var layoutPanelsText = Resources.SheetPieces + Resources.Separator + " " + currentLayout.LayoutPanels.Count();
            table.AddCell(_phraseFactory.Create(FitText(ref layoutPanelsText, smallFont, reportWidth - 10), smallFont));

            var totalPanelsText = Resources.TotalPieces + Resources.Separator + " " + _processedJobResultsHolder.UsageStatistics.NumberOfPlacedPieces;
            table.AddCell(_phraseFactory.Create(FitText(ref totalPanelsText, smallFont, reportWidth - 10), smallFont));

            var customerText = Resources.Customer + Resources.Separator + " " + job.Client.Name;
            table.AddCell(_phraseFactory.Create(FitText(ref customerText, smallFont, reportWidth - 10), smallFont));

            // The wastage is stored as a fraction and scaled to a percentage: 0.1234 becomes
            // "12.34 %", with the decimal separator taken from the current culture.
            var layoutUsageText = Resources.LayoutWasteage + Resources.Separator + " " +
                string.Format("{0:0.00}", currentLayout.UsageStatistics.SheetWastagePercentage * 100) + " %";
            table.AddCell(_phraseFactory.Create(FitText(ref layoutUsageText, smallFont, reportWidth - 10), smallFont));

            // Same format as the layout figure, but drawn from the job-wide usage statistics.
            var totalUsageText = Resources.JobWastage + Resources.Separator + " " +
                string.Format("{0:0.00}", _processedJobResultsHolder.UsageStatistics.SheetWastagePercentage * 100) + " %";
            table.AddCell(_phraseFactory.Create(FitText(ref totalUsageText, smallFont, reportWidth - 10), smallFont));

            var referenceText = Resources.Reference + Resources.Separator + " " + job.Details.QuoteNumber;
            table.AddCell(_phraseFactory.Create(FitText(ref referenceText, smallFont, reportWidth - 10), smallFont));

            // The unused sheet area is shown as an area text in the program's measurement system.
            var layoutAreaText = Resources.SheetWastage + Resources.Separator + " " +
                _convertMeasurementToText.ConvertBaseAreaToString(currentLayout.UsageStatistics.SheetAreaUnused);
            table.AddCell(_phraseFactory.Create(FitText(ref layoutAreaText, smallFont, reportWidth - 10), smallFont));

            // Despite its label, this shows the unused sheet area of the whole job, matching the
            // layout's unused area beside it.
            var totalAreaText = Resources.TotalSQM + Resources.Separator + " " +
                _convertMeasurementToText.ConvertBaseAreaToString(_processedJobResultsHolder.UsageStatistics.SheetAreaUnused);
            table.AddCell(_phraseFactory.Create(FitText(ref totalAreaText, smallFont, reportWidth - 10), smallFont));

            // Three zero-padding cells with a fixed height of 5 pt add a thin borderless spacer as
            // the table's last row.
            PdfPCell emptyRowField = new PdfPCell(new Phrase(" "));
            emptyRowField.Border = 0;
            _pdfCellExtensions.SetPadding(emptyRowField, 0, 0, 0, 0);
            emptyRowField.FixedHeight = 5;
            table.AddCell(emptyRowField);
            table.AddCell(emptyRowField);
            table.AddCell(emptyRowField);
            return table;
        }

        /// <summary>
        /// Measures with the font's base font at a fixed size of 8 rather than smallFont's own
        /// size, and the returned string is what goes into the phrase. Because text is passed by
        /// ref straight through, any change TrimTextToFit makes also reaches the caller's local.
        /// </summary>
        private string FitText(ref string text, Font font, float maxWidth)
        {
            return _report.TrimTextToFit(ref text, font.BaseFont, 8, maxWidth, false);
        }
    }
}
