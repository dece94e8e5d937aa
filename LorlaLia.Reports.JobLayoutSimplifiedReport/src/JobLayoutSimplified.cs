/*
 * Lays out a landscape A4 PDF report with one page per unique optimized sheet.
 * GenerateContents walks the processed results' unique sheets in order. For each sheet it adds an
 * info table with job and material details, then draws the sheet's panels straight onto the page's
 * direct content. Pages are broken only between sheets. When there are no sheets, a single no-data
 * table is written. The constructor must finish its page setup before the base report starts
 * generating contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Pdf;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Reports.JobLayoutSimplifiedReport
{
    /// <summary>
    /// Report for one job. All layout data is read from the processed results holder rather than
    /// from the job itself.
    /// </summary>
    public class JobLayoutSimplified : Report.Report
    {
        private readonly IJob _job;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeft;
        private readonly IArialFontFactory _lArial;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _table;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        /// <summary>
        /// Not readonly because a new renderer is built for every sheet. Each one is bound to that
        /// sheet's scale and offset.
        /// </summary>
        private IOptimizationRender _optimizationRender;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly IEdgingDashPatterns _edgingDashPatterns;
        private readonly InfoBlockBuilder _infoBlockBuilder;
        private readonly SheetPanelsFactory _sheetPanelsFactory;
        private readonly RenderRectFactory _renderRectFactory;
        private readonly PanelLabelTextDeterminer _panelLabelTextDeterminer;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly INoDataTableBuilder _noDataTableBuilder;
        private readonly INormalizeRect _normalizeRect;
        private readonly IBaseFontFactory _baseFontFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;

        /// <summary>
        /// Stores the collaborators, then fixes the page to A4, landscape, with 15-point
        /// margins on every side. It also builds the info block builder and the rect normalizer
        /// used when rendering.
        /// </summary>
        public JobLayoutSimplified(IJob job
            , IPageSizeFactory pageSizeFactory
            , IPageMarginFactory pageMarginFactory
            , IReportSectionHeaderBuilder reportSectionHeaderBuilder
            , IReportSectionFooterBuilder reportSectionFooterBuilder
            , IRightToLeftText rightToLeftText
            , IArialFontFactory arialFontFactory
            , IPhraseFactory phraseFactory
            , IPdfCellFactory pdfCellFactory
            , IPdfTableFactory pdfTableFactory
            , IProcessedJobResultsHolder processedJobResultsHolder
            , OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory
            , IOptimizationRenderSettings optimizationRenderSettings
            , IEdgingDashPatterns edgingDashPatterns
            , IConvertMeasurementToText convertMeasurementToText
            , IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator
            , SheetPanelsFactory sheetPanelsFactory
            , RenderRectFactory renderRectFactory
            , PanelLabelTextDeterminer panelLabelTextDeterminer
            , INoDataTableBuilder noDataTableBuilder
            , IBaseFontFactory baseFontFactory
            , IPdfCellExtensions pdfCellExtensions
            , ILorlaLiaEnvironment lorlaLiaEnvironment)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _baseFontFactory = baseFontFactory;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeft = rightToLeftText;
            _lArial = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _table = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _optimizationRenderSettings = optimizationRenderSettings;
            _edgingDashPatterns = edgingDashPatterns;
            _convertMeasurementToText = convertMeasurementToText;
            _sheetPanelsFactory = sheetPanelsFactory;
            _renderRectFactory = renderRectFactory;
            _panelLabelTextDeterminer = panelLabelTextDeterminer;
            _noDataTableBuilder = noDataTableBuilder;

            // Must follow the assignment of _pageSizeFactory above, because SetPageSize reads it.
            SetPageSize();
            SetPageMargin(15, 15);
            SetPageOrientation();

            _lorlaLiaEnvironment = lorlaLiaEnvironment;

            // The report begins on a fresh page, as every report does by default.
            Settings.StartOnNewPage = true;

            _pdfCellExtensions = pdfCellExtensions;
            // Must come after _pdfCellExtensions is assigned, since the builder receives that
            // field. It also receives this report.
            _infoBlockBuilder = new InfoBlockBuilder(this, _table, _rightToLeft, _phraseFactory, _processedJobResultsHolder, uniqueLayoutDisplayGenerator, _pdfCellExtensions);

            _normalizeRect = new NormalizeRect();
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// The first argument sets the right, left and bottom margins; the second sets only the
        /// top.
        /// </summary>
        private void SetPageMargin(float margin, float topMargin)
        {
            Settings.Margin.Top = topMargin;
            Settings.Margin.Right = margin;
            Settings.Margin.Left = margin;
            Settings.Margin.Bottom = margin;
        }

        private void SetPageSize()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        private PdfPTable CreatePdfTableForRenderedLayout(Font lArial10B
            , Font lArial10R
            , IUniqueOptimizedSheet pUniqueSheet)
        {
            // A single full-width column with no border. It only wraps the info block, so the
            // block centres across the page.
            PdfPTable pTable = _table.Create(1, _pdfCellFactory.CreateDefaultCell2(), _rightToLeft.TextLeftToRight, new List<float>(){100});

            pTable.SpacingBefore = 5;
            pTable.HorizontalAlignment = Element.ALIGN_CENTER;
            pTable.WidthPercentage = 100;

            // The sheet's material id is resolved to its name, which is handed to the info block.
            string lUniqueLayout =
                    GetSheetMaterialById(pUniqueSheet.Material.MaterialUid).Name;

            PdfPCell lReportInfoBlock = new PdfPCell(_infoBlockBuilder.BuildInfoBlockHeader(_job,
                lArial10B,
                lArial10R,
                pUniqueSheet,
                lUniqueLayout));

            lReportInfoBlock.HorizontalAlignment = Element.ALIGN_LEFT;
            lReportInfoBlock.VerticalAlignment = Element.ALIGN_MIDDLE;

            // Zero padding lets the inner info block table fill the wrapping cell edge to edge.
            _pdfCellExtensions.SetPadding(lReportInfoBlock, 0, 0, 0, 0);

            pTable.AddCell(lReportInfoBlock);

            return pTable;
        }

        /// <summary>
        /// Matches on UID with an ordinal string comparison. Returns the first hit, or null when no
        /// material has that id.
        /// </summary>
        private ISheetMaterial GetSheetMaterialById(string materialName)
        {
            return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(x => string.Equals(x.UID, materialName));
        }

        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            BaseFont lArial = _lArial.Get();
            Font lArial10B = new Font(lArial, 10, Font.BOLD);
            Font lArial10R = new Font(lArial, 10);

            // The no-data table is the only content when the list is empty, because the loop below
            // then adds nothing.
            if (_processedJobResultsHolder.UniqueOptimizedSheets.Any() == false)
            {
                document.Add(_noDataTableBuilder.Build());
            }

            // Per sheet, the table is added through the document flow first, then the drawing is
            // written to the direct content of the same page.
            foreach (IUniqueOptimizedSheet lUniqueSheet in _processedJobResultsHolder.UniqueOptimizedSheets)
            {
                document.Add(CreatePdfTableForRenderedLayout(lArial10R, lArial10B, lUniqueSheet));
                SetUniqueSheetRenderingOptionsAndRender(writer, lUniqueSheet);

                // NewPage is skipped after the last sheet so the report does not end with a blank
                // page. Last() is evaluated again on every iteration.
                if (lUniqueSheet != _processedJobResultsHolder.UniqueOptimizedSheets.Last())
                {
                    bool lValue = document.NewPage();
                }
            }
        }

        private void SetUniqueSheetRenderingOptionsAndRender(PdfWriter pPdfWriter, IUniqueOptimizedSheet pUniqueSheet)
        {
            // The drawing box is the page minus the margins plus extra room. The extra 150 points
            // at the top leave space for the info table added above.
            float lTopOffset = Settings.Margin.Top + 150;
            float lLeftOffset = Settings.Margin.Left + 50;
            float lBottomOffset = Settings.Margin.Bottom + 30;
            float lRightOffset = Settings.Margin.Right + 60;
            float lWidthRect = pPdfWriter.PageSize.Width - lLeftOffset - lRightOffset;
            float lHeightRect = pPdfWriter.PageSize.Height - lTopOffset - lBottomOffset;
            double lScaleWidth = lWidthRect / pUniqueSheet.Size.Width;
            double lScaleHeight = lHeightRect / pUniqueSheet.Size.Length;
            // The smaller scale keeps the whole sheet inside the box. On an 842 by 595 page: width
            // is 842 - 65 - 75 = 702 and height is 595 - 165 - 45 = 385. A 1220 by 2440 sheet then
            // gives 702/1220 ≈ 0.58 and 385/2440 ≈ 0.16, so 0.16 is used.
            double lScale = Math.Min(lScaleWidth, lScaleHeight);

            // Matches the writer's run direction to the report's right-to-left setting before any
            // text is drawn.
            pPdfWriter.RunDirection = _rightToLeft.RunDirection;
            PdfContentByte pPdfContentByte = pPdfWriter.DirectContent;

            // The base renderer maps sheet coordinates to page points. It uses the top and left
            // offsets, the scale, the page height and the sheet's own length and width.
            PdfBaseRenderer pPdfBaseRenderer = new PdfBaseRenderer(pPdfContentByte,
                lTopOffset,
                lLeftOffset,
                lScale,
                pPdfWriter.PageSize.Height,
                pUniqueSheet.Size.Length,
                pUniqueSheet.Size.Width,
                _normalizeRect,
                _baseFontFactory);

            _optimizationRender = new LorlaLia.OptimizationRender.OptimizationRender(pPdfBaseRenderer,
                _convertMeasurementToText,
                _sheetPanelsFactory,
                _renderRectFactory,
                _panelLabelTextDeterminer,
                _lorlaLiaEnvironment,
                _optimizationRenderSettings);

            // A fresh general settings object is taken from the factory for each sheet.
            IOptimizationRenderSettingsGeneral lSettings = _optimizationRenderSettingsGeneralFactory.CreatePrintSettings();

            _optimizationRender.Draw(pUniqueSheet,
                lSettings,
                _edgingDashPatterns,
                pPanel =>
                {
                    string lWidth = _convertMeasurementToText.ConvertBaseMeasureToString(pPanel.LinkedOptimizationInputPiece.Width);

                    string lLength = _convertMeasurementToText.ConvertBaseMeasureToString(pPanel.LinkedOptimizationInputPiece.Length);

                    // Width and length are each converted to the display measurement and joined into the label, for example 24 " x 36.
                    return $"{lWidth} \" x {lLength}";
                });
        }
    }
}
