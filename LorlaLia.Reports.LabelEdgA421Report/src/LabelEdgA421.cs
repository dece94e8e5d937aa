/*
 * Builds an A4 landscape PDF of panel labels from the processed job results. The constructor
 * stores its collaborators and then sets the page size, all four margins and the orientation on
 * the inherited Settings. GenerateContents sets the writer's run direction and hands the font and
 * the unique cut sheets to BuildOptimizedSheets. That method pairs every placed panel with its
 * sheet and adds one label per pair to a three-column outer table. The static fields hold the
 * label-grid counts and the sizes in centimetres that the label cells and the edging renderer
 * share.
 */
using System.Linq;
using LorlaLia.Core;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Optimize.Interfaces;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Reports.LabelEdgA421Report
{
    public partial class LabelEdgA421 : LorlaLia.Report.Report
    {
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly INoDataTableBuilder _noDataTableBuilder;
        /// <summary>
        /// Both trim margins are zero centimetres, so HeaderFooterMargins sets every page margin to
        /// 0 points.
        /// </summary>
        private static float _headerTrimMargin = 0;
        private static float _footerTrimMargin = 0;
        /// <summary>
        /// Grid counts: _rows, _rowsInGroup (32) and _columnsInGroup (10) drive the index helpers
        /// and DrawEdging, and _labelsInRow (3) fixes the outer table's column count.
        /// </summary>
        private static int _rows = 160;
        private static int _rowsInGroup = 32;
        private static int _columnsInGroup = 10;
        private static int _labelsInRow = 3;
        private long _emptyColumns;
        private long _emptyRows;
        private long _leadTrim;
        private long _tailTrim;
        /// <summary>
        /// Sizes in centimetres; only the two row heights are turned into points here, by
        /// CreateLabelTable, and DrawEdging receives the rest as they are.
        /// </summary>
        private static float _widthCell = 7.7f;
        private static float _width01Column = 2.8332f;
        private static float _heightFirstRow = 4.9919f;
        private static float _heightRows = 5.0855f;
        private static float _spaceBetweenRows = 0.1936f;
        private static float _tickLength = 0.99f;

        public LabelEdgA421(
            IJob job,
            IPageSizeFactory pageSizeFactory,
            IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder,
            IReportSectionFooterBuilder reportSectionFooterBuilder,
            IRightToLeftText rightToLeftText,
            IArialFontFactory arialFontFactory,
            IPhraseFactory phraseFactory,
            IPdfTableFactory pdfTableFactory,
            IProcessedJobResultsHolder processedJobResultsHolder,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            IConvertMeasurementToText convertMeasurementToText,
            INoDataTableBuilder noDataTableBuilder,
            IPdfCellFactory pdfCellFactory)
            : base(
                pageMarginFactory,
                pageSizeFactory,
                reportSectionHeaderBuilder,
                reportSectionFooterBuilder)
        {
            
            _noDataTableBuilder = noDataTableBuilder;
            _convertMeasurementToText = convertMeasurementToText;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfTableFactory = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _pdfCellFactory = pdfCellFactory;
            
            SetPageSize();
            // Margins are kept in centimetres and converted to points with CM_TO_POINTS only at
            // this call.
            HeaderFooterMargins(_headerTrimMargin * Constants.CM_TO_POINTS, _footerTrimMargin * Constants.CM_TO_POINTS);
            
            SetPageOrientation();
            _optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
        }
       

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        private void HeaderFooterMargins(float headerTrimMargin, float footerTrimMargin)
        {
            Settings.Margin.Bottom = footerTrimMargin;
            Settings.Margin.Top = headerTrimMargin;
            // Left and right reuse the header value, and the footer value sets only the bottom
            // margin.
            Settings.Margin.Left = headerTrimMargin;
            Settings.Margin.Right = headerTrimMargin;
        }

        private void SetPageSize()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        private ISheetMaterial FindBoardUsed(string materialTitleName)
        {
            // Matches by suffix, so a UID that merely ends with the given one also matches; the
            // first such material wins, and null comes back when none ends with it.
            return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(sheetMaterial => sheetMaterial.UID.EndsWith(materialTitleName));
        }

        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            // The label text uses the factory's Arial base font at 10 points, and the same base
            // font goes on to the edging helpers.
            BaseFont bfHeb = _arialFontFactory.Get();
            Font _fontHeb = new Font(bfHeb, 10);
            writer.RunDirection = _rightToLeftText.RunDirection;

            IUniqueOptimizedSheets uniqueOptimizedSheets = _processedJobResultsHolder.UniqueOptimizedSheets;

            // With no sheets the no-data table is added, but execution continues, and
            // BuildOptimizedSheets then adds an outer table that holds no labels.
            if (!uniqueOptimizedSheets.Any())
            {
                document.Add(_noDataTableBuilder.Build());
            }

            BuildOptimizedSheets(document, _fontHeb, uniqueOptimizedSheets, writer, bfHeb);

            document.NewPage();
        }

        private void BuildBodyUpperLeftPart(
            PdfWriter writer,
            BaseFont baseFont,
            IOptimizedPanel optimizedPanel,
            float startX,
            float startY)
        {
            // A new renderer is made for each call, and it draws with the writer at the given
            // start point, using the static geometry in centimetres.
            ReportLabelEdgingRenderer reportLabelEdgingRenderer =
                new ReportLabelEdgingRenderer(
                    _processedJobResultsHolder,
                    _convertMeasurementToText);

            reportLabelEdgingRenderer.DrawEdging(
                baseFont,
                writer,
                optimizedPanel,
                startX,
                startY,
                _width01Column,
                _heightFirstRow,
                _spaceBetweenRows,
                _heightRows,
                _widthCell,
                _rows,
                _rowsInGroup,
                _tickLength);
        }

        private void CreateInnerPdfPTable(long innerTableIndex, PdfPTable parentPdfPtable)
        {
            // For index 0 or 32, cellIndex takes 10, 20 and 30, and the inner loop runs while j
            // stays above 22, 12 and 2. This adds 5, 6 and 7 empty phrases, 18 cells in all.
            if (innerTableIndex%_rowsInGroup == 0 || _tailTrim == innerTableIndex)
            {
                int cellIndex = _columnsInGroup;

                while (cellIndex < _rowsInGroup)
                {
                    // cellIndex is always 10 or more, while index % 10 lies between -9 and 9.
                    if (innerTableIndex % _columnsInGroup == cellIndex)
                    {
                        cellIndex += _columnsInGroup;
                        continue;
                    }

                    for (int j = _rowsInGroup*2;
                         j > _rowsInGroup - cellIndex;
                         j -= _columnsInGroup)
                    {
                        parentPdfPtable.AddCell(new Phrase(string.Empty));
                    }

                    cellIndex += _columnsInGroup;
                }
            }
        }

        /// <summary>
        /// The band text is passed by reference, so TrimTextToFit may replace the caller's string.
        /// The width limit given is _rowsInGroup (32) together with the caller's f.
        /// </summary>
        private string TrimEdgingBandIfLeadingOrTrack(ref string bandEdgingString, float f)
        {
            return TrimTextToFit(
                    ref bandEdgingString,
                    _arialFontFactory.Get(),
                    _rowsInGroup,
                    f,
                    false);
        }

        /// <summary>
        /// One label per placed panel of every cut sheet, three to a row of the outer table.
        /// </summary>
        private void BuildOptimizedSheets(Document document, Font font, IUniqueOptimizedSheets uniqueOptimizedSheets, PdfWriter writer, BaseFont baseFont)
        {
            // The outer table has _labelsInRow (3) columns and spans the full width between the
            // zero margins.
            PdfPTable outerPdfPTable = _pdfTableFactory.Create(_labelsInRow);
            outerPdfPTable.WidthPercentage = 100;
            // Flattens the sheets in order: each unique sheet's cut sheets, then each sheet's
            // panels, so every label keeps the sheet its panel came from.
            var labels = uniqueOptimizedSheets.SelectMany(uniqueOptimizedSheet => uniqueOptimizedSheet.OptimizedSheets)
                .SelectMany(optimizedSheet => optimizedSheet.Panels.Select(optimizedPanel => new { optimizedSheet, optimizedPanel })).ToList();

            for (var index = 0; index < labels.Count; index++)
            {
                // isFirstRow holds for indexes 0 to 2. nextRowIsMissing holds for the last three
                // labels, so with 7 labels, indexes 4, 5 and 6 get it, although 4 and 5 share the
                // second row.
                BuildThePdfTableWhichIsTheMainPartOfTheReport(document, font, writer, outerPdfPTable, labels[index].optimizedPanel,
                    labels[index].optimizedSheet, index < _labelsInRow, index + _labelsInRow >= labels.Count);
            }

            // Fills the last row with default cells so iText lays it out; with 7 labels, two cells
            // are added.
            outerPdfPTable.CompleteRow();
            document.Add(outerPdfPTable);
        }

        /// <summary>
        /// The label: the panel's name, its size and its sheet material, one line each, in a cell as
        /// high as its row of the label grid (the first row is lower than the others).
        /// </summary>
        private PdfPCell CreateLabelTable(IOptimizedPanel optimizedPanel, IOptimizedSheet optimizedSheet, PdfContentByte contentByte,
            Document document, bool isFirstRow, bool nextRowIsMissing, Font font)
        {
            PdfPTable labelTable = _pdfTableFactory.Create(1);
            AddTextCell(optimizedPanel.Name, font, Element.ALIGN_LEFT, labelTable, 1, false);
            AddTextCell(optimizedPanel.Position.Dimensions, font, Element.ALIGN_LEFT, labelTable, 1, false);
            // The material must be among the used sheet materials; otherwise FindBoardUsed returns
            // null and reading Name throws.
            AddTextCell(FindBoardUsed(optimizedSheet.Material.MaterialUid).Name, font, Element.ALIGN_LEFT, labelTable, 1, false);

            return new PdfPCell(labelTable)
            {
                Border = Rectangle.NO_BORDER,
                FixedHeight = (isFirstRow ? _heightFirstRow : _heightRows) * Constants.CM_TO_POINTS
            };
        }

        private static bool IsOutsideFirstGroup(long index)
        {
            // Indexes 1 to 32 are inside the first group, but 0 falls through to the remainder
            // checks.
            if (index <= _rowsInGroup && index > 0)
            {
                return false;
            }

            // Example: 45 % 32 is 13, which exceeds 10, so the result is true, while 40 % 32 is 8
            // and falls through.
            if (index % _rowsInGroup > _columnsInGroup)
            {
                return true;
            }

            // The ulong cast makes a negative remainder count as positive: 41 gives true, 40 gives
            // false and -3 gives true.
            return (ulong)(index % _columnsInGroup) > 0UL;
        }

        private static bool IsInFirstGroup(long index)
        {
            // 0 to 32 count as inside. Beyond that the remainder by 32 decides: 40 gives 8 (true),
            // 45 gives 13 (false), and -5 gives -5 (true).
            if (index >= 0 && index <= _rowsInGroup)
            {
                return true;
            }

            return index % _rowsInGroup < _columnsInGroup;
        }
    }
}
