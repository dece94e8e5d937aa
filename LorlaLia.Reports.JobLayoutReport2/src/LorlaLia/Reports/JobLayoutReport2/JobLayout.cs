/*
 * Builds a landscape A4 PDF report that, for each distinct optimized sheet layout, prints a panel
 * summary table beside a job info block, draws the sheet layout scaled to fit the page, and adds
 * an edging key, a grain note and a sheet count near the footer. The constructor fixes the page
 * settings and creates the info block builder, the print render settings and the signature
 * generator factory once. GenerateContents, called by the Report base, then walks the sorted
 * sheets. For each sheet, GetJobTable groups the panels with GetPanelUnique and fills the summary
 * through printpanels, while AddUniqueOptimizedSheetToPdf computes a scale, draws the layout and
 * stacks the legend blocks, passing a vertical offset from one drawing step to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.SingletonHolders;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Core.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Pdf;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.JobLayoutReport2
{
    public class JobLayout : Report.Report
    {
        private readonly Domain.Job.Interfaces.IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        /// <summary>
        /// Not readonly because AddUniqueOptimizedSheetToPdf replaces it with a new renderer for
        /// every sheet.
        /// </summary>
        private IOptimizationRender _optimizationRender;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly IEdgingDashPatterns _edgingDashPatterns;
        private readonly InfoBlockBuilder _infoBlockBuilder;
        /// <summary>
        /// Print render settings, created once in the constructor and shared by every sheet drawing
        /// and by printpanels, which reads the piece symbol option from it.
        /// </summary>
        private readonly IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IUniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;
        private readonly SheetPanelsFactory _sheetPanelsFactory;
        private readonly RenderRectFactory _renderRectFactory;
        private readonly PanelLabelTextDeterminer _panelLabelTextDeterminer;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly INormalizeRect _normalizeRect;
        private readonly INoDataTableBuilder _noDataTableBuilder;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IBaseFontFactory _baseFontFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly PanelSignatureGeneratorAbstractFactory _panelSignatureGeneratorAbstractFactory;

        public JobLayout(Domain.Job.Interfaces.IJob job, IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder, IReportSectionFooterBuilder reportSectionFooterBuilder,
            IRightToLeftText rightToLeftText, IArialFontFactory arialFontFactory, IPhraseFactory phraseFactory, IPdfCellFactory pdfCellFactory,
            IPdfTableFactory pdfTableFactory, IProcessedJobResultsHolder processedJobResultsHolder, OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            IOptimizationRenderSettings optimizationRenderSettings, IEdgingDashPatterns edgingDashPatterns,
            IConvertMeasurementToText convertMeasurementToText, IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
            SheetPanelsFactory sheetPanelsFactory, RenderRectFactory renderRectFactory, PanelLabelTextDeterminer panelLabelTextDeterminer,
            ISettingsLocalization settingsLocalization, INoDataTableBuilder noDataTableBuilder,
            ILorlaLiaEnvironment lorlaLiaEnvironment, IPdfCellExtensions pdfCellExtensions, IBaseFontFactory baseFontFactory)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _job = job;
            // The page size factory must be assigned before SetPageSize runs below, because
            // SetPageSize reads it.
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _optimizationRenderSettings = optimizationRenderSettings;
            _edgingDashPatterns = edgingDashPatterns;
            _convertMeasurementToText = convertMeasurementToText;
            _sheetPanelsFactory = sheetPanelsFactory;
            _renderRectFactory = renderRectFactory;
            _panelLabelTextDeterminer = panelLabelTextDeterminer;
            _settingsLocalization = settingsLocalization;
            _uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
            _noDataTableBuilder = noDataTableBuilder;
            _baseFontFactory = baseFontFactory;

            // These calls write into the base class Settings, so they can only run after the base
            // constructor has created them. The margins come out as 36 points on the left, right
            // and bottom, with 36 on top as well.
            SetPageSize();
            SetMargins(36, 36);
            SetPageOrientation();

            Settings.ShowFooter = true;

            _pdfCellExtensions = pdfCellExtensions;
            // The builder receives this report itself, so it is created only after the page
            // settings above are in place.
            _infoBlockBuilder = new InfoBlockBuilder(this, _pdfTableFactory, _rightToLeftText, _pdfCellFactory, _phraseFactory,
                _processedJobResultsHolder, _uniqueLayoutDisplayGenerator, convertMeasurementToText, pdfCellExtensions);

            // The print variant of the general render settings is used, and this single instance
            // is reused for all sheets.
            _optimizationRenderSettingsGeneral = _optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
            _normalizeRect = new NormalizeRect();
            _panelSignatureGeneratorAbstractFactory = new PanelSignatureGeneratorAbstractFactory();
        }

        /// <summary>
        /// Returns the first argument when dimensions show the length first, otherwise the second.
        /// GetNotEstimatedString does the reverse. Both are used only to swap column order and have
        /// nothing to do with estimation.
        /// </summary>
        private string GetEstimatedString(string isEstimated, string isNotEstimated)
        {
            return _settingsLocalization.DimensionsDisplayLengthFirst ? isEstimated : isNotEstimated;
        }

        private string GetNotEstimatedString(string isEstimated, string isNotEstimated)
        {
            return _settingsLocalization.DimensionsDisplayLengthFirst ? isNotEstimated : isEstimated;
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        private void SetMargins(float sideMargin, float topMargin)
        {
            Settings.Margin.Top = topMargin;
            Settings.Margin.Left = sideMargin;
            Settings.Margin.Right = sideMargin;
            Settings.Margin.Bottom = sideMargin;
        }

        private void SetPageSize()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Builds the four-column table that names the sheet material and lists each distinct panel
        /// with its symbol, its two dimensions and how many times it appears. A PdfPTable wraps
        /// cells into rows by its column count, so every row here must add exactly four columns of
        /// cells. The title row adds a span of 2 plus 1 plus 1, and the header and panel rows add
        /// four single cells each.
        /// </summary>
        private PdfPTable GetPanelsOptimizedAreaSummaryTable(Font regularFont, Font boldFont, Dictionary<string, OptimizedPanelSlot> panelsUnique, string panelsSummaryText)
        {
            IPdfTableFactory pdfTableFactory = _pdfTableFactory;
            int columns = 4;
            PdfPCell cell = GetDefaultCell();
            var rtl = _rightToLeftText.TextLeftToRight;


            // Relative column widths of 5:100:20:40. The table is stretched to the full available
            // width and these numbers set only the proportions.
            List<float> widths = new List<float>();
            widths.Add(5);
            widths.Add(100);
            widths.Add(20);
            widths.Add(40);

            // The default cell and the direction flag are handed to the factory. The flag is the
            // left-to-right setting read from the text direction service.
            var panelsOptimizedAreaSummaryTable = pdfTableFactory.Create(columns, cell, rtl, widths);
            panelsOptimizedAreaSummaryTable.WidthPercentage = 100;

            // GetSheetMaterialFirst returns null when no used sheet material has this UID, for
            // example when the UID is empty because the sheet has no material. Name and Thickness
            // would then throw.
            AddTitle(boldFont, 2, panelsOptimizedAreaSummaryTable, GetSheetMaterialFirst(panelsSummaryText).Name);
            AddTitle(boldFont, 1, panelsOptimizedAreaSummaryTable,
                string.Concat(Resources.Thickness, Resources.Separator, GetSheetMaterialFirst(panelsSummaryText).Thickness));
            AddTitle(boldFont, 1, panelsOptimizedAreaSummaryTable, Resources.Panels);

            AddTitle2(Resources.Symbol, regularFont, panelsOptimizedAreaSummaryTable);
            // Unless the length is shown first the Length and Width headers change places, so they
            // still match the value columns that printpanels fills in the same way.
            AddTitle2(GetEstimatedString(Resources.Length, Resources.Width), regularFont, panelsOptimizedAreaSummaryTable);
            AddTitle2(GetNotEstimatedString(Resources.Length, Resources.Width), regularFont, panelsOptimizedAreaSummaryTable);
            AddTitle2(Resources.Qty, regularFont, panelsOptimizedAreaSummaryTable);
           
            // Dictionary enumeration order decides the row order. No sorting is applied here.
            foreach (var panelUnique in panelsUnique)
            {
                printpanels(panelUnique.Value, regularFont, panelsOptimizedAreaSummaryTable);
            }

            return panelsOptimizedAreaSummaryTable;
        }

        /// <summary>
        /// Adds a bold title cell spanning the given number of columns, with only a 0.4 point
        /// bottom rule, so the title row reads as a heading and not as a boxed cell.
        /// </summary>
        private void AddTitle(Font boldFont, int colspan, PdfPTable table, string text)
        {
            PdfPCell titleCell = new PdfPCell(_phraseFactory.Create(text, boldFont));
            titleCell.Colspan = colspan;
            _pdfCellExtensions.SetPadding(titleCell, 2f, 2f, 2f, 4f);
            _pdfCellExtensions.SetBorderWidth(titleCell, 0f, 0f, 0f, 0.4f);
            titleCell.Border = Rectangle.BOTTOM_BORDER;
            table.AddCell(titleCell);
        }

        /// <summary>
        /// Adds a single-column header cell with a full 0.4 point box, matching the boxed value
        /// cells below it.
        /// </summary>
        private void AddTitle2(string text, Font font, PdfPTable table)
        {
            PdfPCell headerCell = new PdfPCell(_phraseFactory.Create(text, font));
            _pdfCellExtensions.SetPadding(headerCell, 2f, 2f, 2f, 4f);
            _pdfCellExtensions.SetBorderWidth(headerCell, 0.4f, 0.4f, 0.4f, 0.4f);
            headerCell.Border = Rectangle.BOX;
            table.AddCell(headerCell);
        }

        /// <summary>
        /// Writes one four-cell row for a distinct panel. The quantity cell prints Index, which
        /// GetPanelUnique uses as the occurrence count, not as a position.
        /// </summary>
        private void printpanels(OptimizedPanelSlot panelSlot, Font regularFont, PdfPTable table)
        {
            string label, length, width;
            int labelNumber = panelSlot.Panel.SymbolIndex;
            label = labelNumber.ToString();
            // With the alphabetical option the symbol index is turned into letters. Any other
            // option prints the number as it is.
            if (_optimizationRenderSettingsGeneral.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical)
            {
                label = PanelLabelTextDeterminer.NumberToLetters(panelSlot.Panel.SymbolIndex);
            }
            table.AddCell(_phraseFactory.Create(label, regularFont));

            // The dimensions come from the linked input piece, not from the placed panel, so the
            // size is printed as it was entered.
            length = _convertMeasurementToText.ConvertBaseMeasureToString(panelSlot.Panel.LinkedOptimizationInputPiece.Length);
            width = _convertMeasurementToText.ConvertBaseMeasureToString(panelSlot.Panel.LinkedOptimizationInputPiece.Width);
            // Example: a piece 600 long and 400 wide prints 600 then 400 when the length is shown
            // first, and 400 then 600 otherwise. This matches the header order set in
            // GetPanelsOptimizedAreaSummaryTable.
            table.AddCell(_phraseFactory.Create(GetEstimatedString(length, width), regularFont));
            table.AddCell(_phraseFactory.Create(GetNotEstimatedString(length, width), regularFont));
            table.AddCell(_phraseFactory.Create(panelSlot.Index.ToString(), regularFont));
        }

        private ISheetMaterial GetSheetMaterialFirst(string sheetName)
        {
            // Matches on UID equality and takes the first hit when several used sheet materials
            // share a UID.
            return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(m => m.UID == sheetName);
        }

        /// <summary>
        /// Groups panels by signature and counts how many times each one appears. The count is kept
        /// in Index, and printpanels prints it as the quantity. Which signature generator is used
        /// depends on whether the sheet has grain, and a null flag counts as no grain. An
        /// empty input gives an empty dictionary, so only the headers are printed.
        /// </summary>
        private Dictionary<string, OptimizedPanelSlot> GetPanelUnique(IEnumerable<IOptimizedPanel> optimizedPanels, bool? isestimated)
        {
            // Keyed by signature string, so two panels with equal signatures are merged into one
            // slot. Example: panels A, B, A give two entries, with A counted as 2 and B as 1.
            Dictionary<string, OptimizedPanelSlot> panels = new Dictionary<string, OptimizedPanelSlot>();
            IPanelSignatureGenerator panelSignatureGenerator = _panelSignatureGeneratorAbstractFactory.Create(isestimated.GetValueOrDefault());

            foreach (IOptimizedPanel optimizedPanel in optimizedPanels)
            {
                var panelsignature = panelSignatureGenerator.Generate(optimizedPanel);
                if (panels.ContainsKey(panelsignature))
                {
                    panels[panelsignature].Index += 1;
                }
                else
                {
                    panels.Add(panelsignature, new OptimizedPanelSlot(optimizedPanel, 1));
                }
            }

            return panels;
        }

        /// <summary>
        /// Template cell handed to the table factory for the summary table: a black 0.4 point box,
        /// 2 points of padding, and 4 points at the bottom.
        /// </summary>
        private PdfPCell GetDefaultCell()
        {
            PdfPCell defaultCell = new PdfPCell();
            defaultCell.Padding = 2f;
            defaultCell.Border = Rectangle.BOX;
            defaultCell.BorderWidthLeft = 0.4f;
            defaultCell.BorderWidthRight = 0.4f;
            defaultCell.BorderWidthTop = 0.4f;
            defaultCell.BorderWidthBottom = 0.4f;
            defaultCell.PaddingTop = 2f;
            defaultCell.PaddingBottom = 4f;
            defaultCell.BorderColor = new BaseColor(0, 0, 0);
            // No-wrap follows the left-to-right flag, so cell text does not wrap when that flag is
            // true and may wrap when it is false.
            defaultCell.NoWrap = _rightToLeftText.TextLeftToRight;

            return defaultCell;
        }

        /// <summary>
        /// Builds a two-column table whose single row holds the panel summary in the first column
        /// and the job info block in the second, with 10 points of space after it before the sheet
        /// drawing.
        /// </summary>
        private PdfPTable GetJobTable(Font regualerFont, Font boldFont, Font titleFont, IUniqueOptimizedSheet uniqueOptimizedSheets)
        {
            IPdfTableFactory pdfTableFactory = _pdfTableFactory;
            int columns = 2;
            PdfPCell cell = _pdfCellFactory.CreateDefaultCell2();
            bool rtl = _rightToLeftText.TextLeftToRight;

            // Relative widths of 340:420 split the full-width row, giving the summary just under
            // half of the width.
            List<float> widths = new List<float>();
            widths.Add(340);
            widths.Add(420);

            var jobTable = pdfTableFactory.Create(columns, cell, rtl, widths);
            jobTable.WidthPercentage = 100;
            jobTable.HorizontalAlignment = Element.ALIGN_LEFT;
            jobTable.SpacingAfter = 10f;

            PdfPCell infoBlockCell = new PdfPCell(_infoBlockBuilder.BuildInfoBlockHeader(_job, regualerFont, titleFont, uniqueOptimizedSheets));
            infoBlockCell.Colspan = 1;
            infoBlockCell.Border = Rectangle.NO_BORDER;
            _pdfCellExtensions.SetPadding(infoBlockCell, 0f, 0f, 0f, 0f);

            // A sheet without material passes a null grain flag, which GetPanelUnique treats as no
            // grain.
            var panelsUnique = GetPanelUnique(uniqueOptimizedSheets.LayoutPanels, uniqueOptimizedSheets.Material?.HasGrain);

            // The material UID is the lookup key used by GetSheetMaterialFirst to print the
            // material name and thickness.
            string panelsSummaryText = (uniqueOptimizedSheets.Material != null)
                ? uniqueOptimizedSheets.Material.MaterialUid
                : string.Empty;

            PdfPCell panelsOptimizedAreaSummaryCell =
                new PdfPCell(GetPanelsOptimizedAreaSummaryTable(regualerFont, boldFont, panelsUnique, panelsSummaryText));
            panelsOptimizedAreaSummaryCell.Colspan = 1;
            // Sets the cell's right edge to the printable page width, which is the page width
            // minus the left and right margins.
            panelsOptimizedAreaSummaryCell.Right = Settings.PageSize.Size.Width - Settings.Margin.Left - Settings.Margin.Right;
            panelsOptimizedAreaSummaryCell.Border = Rectangle.NO_BORDER;
            _pdfCellExtensions.SetPadding(panelsOptimizedAreaSummaryCell, 0f, 5f, 0f, 0f);

            // Cells fill columns in the order they are added, so the summary lands in the first
            // column and the info block in the second.
            jobTable.AddCell(panelsOptimizedAreaSummaryCell);
            jobTable.AddCell(infoBlockCell);

            return jobTable;
        }

        /// <summary>
        /// Runs once per report. It writes a no-data table when there are no sheets, then writes
        /// one job table and one drawing for each sorted sheet.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            // The Arial base font is shared by the three table fonts: 16 point bold for titles,
            // and 10 point bold and regular for table text.
            BaseFont baseFont = _arialFontFactory.Get();
            Font titleFont = new Font(baseFont, 16, Font.BOLD);
            Font boldFont = new Font(baseFont, 10, Font.BOLD);
            Font regularFont = new Font(baseFont, 10);

            // When there are no sheets only this placeholder is written, and the loop below adds
            // nothing further.
            if (_processedJobResultsHolder.UniqueOptimizedSheets.Any() == false)
            {
                document.Add(_noDataTableBuilder.Build());
            }

            foreach (var uniqueOptimizedSheet in _processedJobResultsHolder.UniqueOptimizedSheets.SortedOptimizedSheets)
            {
                document.Add(GetJobTable(regularFont, boldFont, titleFont, uniqueOptimizedSheet));
                AddUniqueOptimizedSheetToPdf(writer, document, uniqueOptimizedSheet);
                // A new page is started after each sheet except the one equal to the last sheet of
                // the collection, so no empty page is left at the end.
                if (uniqueOptimizedSheet != _processedJobResultsHolder.UniqueOptimizedSheets.Last())
                {
                    bool addPageBreak = document.NewPage();
                }
            }
        }

        /// <summary>
        /// Draws one sheet layout scaled to the page and then stacks the legend above the footer.
        /// The edging key runs first and returns the position and offset, the grain block moves the
        /// offset up, and the sheet count is drawn last at that offset.
        /// </summary>
        private void AddUniqueOptimizedSheetToPdf(PdfWriter writer, Document document, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            // The drawing area is inset from the margins: 10 points at the top and 30 at the
            // bottom for left-to-right text, with 5 points added on each side.
            float top = Settings.Margin.Top + 10f;
            float renderLeft = Settings.Margin.Left + 5f;
            float bottom = Settings.Margin.Bottom + 30f;
            float renderRight = Settings.Margin.Right + 5f;

            // For right-to-left text the extra top and bottom space are swapped, giving 30 points
            // at the top and 10 at the bottom.
            if (_rightToLeftText.RunDirection == PdfWriter.RUN_DIRECTION_RTL)
            {
                top = Settings.Margin.Top + 30f;
                bottom = Settings.Margin.Bottom + 10f;
            }

            // Example with a page 842 by 595 points and 36 point margins: the usable width is 842
            // minus 41 minus 41, or 760. The usable height is 595 minus 46 minus 66, or 483.
            float sheetUsableWidth = Settings.PageSize.Size.Width - renderLeft - renderRight;
            float sheetUsableHeight = Settings.PageSize.Size.Height - top - bottom;

            // The sheet width is mapped to the page width and the sheet length to the page height.
            // Continuing the example with a sheet 2440 wide and 1220 long: 760 divided by 2440
            // gives about 0.311, and 483 divided by 1220 gives about 0.396.
            double maxRenderSegmentWidthToFitPage = sheetUsableWidth / uniqueOptimizedSheet.Size.Width;
            double maxRenderSegmentHeightToFitPage = sheetUsableHeight / uniqueOptimizedSheet.Size.Length;

            // The smaller factor is taken, so the whole sheet fits in both directions. In the
            // example it is about 0.311, and the width fills the page while the height does not.
            double renderScale = Math.Min(maxRenderSegmentWidthToFitPage, maxRenderSegmentHeightToFitPage);

            // The writer's run direction is set from the text direction service before anything is
            // drawn on the direct content.
            writer.RunDirection = _rightToLeftText.RunDirection;
            PdfContentByte contentByteOverCanvas = writer.DirectContent;

            PdfBaseRenderer pdfBaseRenderer = new PdfBaseRenderer(contentByteOverCanvas, renderLeft, top, renderScale,
                Settings.PageSize.Size.Width, uniqueOptimizedSheet.Size.Length, uniqueOptimizedSheet.Size.Width,
                _normalizeRect, _baseFontFactory);

            // A new renderer is made for each sheet because its base renderer carries the
            // position, scale and size of that sheet.
            _optimizationRender = new LorlaLia.OptimizationRender.OptimizationRender(pdfBaseRenderer, _convertMeasurementToText, _sheetPanelsFactory,
                _renderRectFactory, _panelLabelTextDeterminer, _lorlaLiaEnvironment, _optimizationRenderSettings);

            // Draws the layout with the shared print settings and dash patterns, through the
            // renderer built for this sheet.
            _optimizationRender.Draw(uniqueOptimizedSheet, _optimizationRenderSettingsGeneral, _edgingDashPatterns);

            // The legend text uses 9 point Helvetica in the CP1252 encoding, which is separate
            // from the Arial fonts used in the tables.
            BaseFont baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            float verticalOffset = 0f, horizontalPosition = 0f;

            // The key renderer reports where it ended through the two out values, and the later
            // legend blocks are positioned from them.
            var edgingKeyRenderer = new EdgingKeyRenderer(_rightToLeftText, _edgingDashPatterns, Footer, _processedJobResultsHolder, _phraseFactory);
            edgingKeyRenderer.DrawEdgingKey(contentByteOverCanvas, baseFont, document, out verticalOffset, out horizontalPosition);
            // The same variable is passed in and receives the raised offset back, so the sheet
            // count is drawn above the grain block.
            DrawForbiddenText(document, verticalOffset, horizontalPosition, contentByteOverCanvas, baseFont, uniqueOptimizedSheet,
                out verticalOffset);

            DrawSheetQuantity(contentByteOverCanvas, baseFont, verticalOffset, horizontalPosition, uniqueOptimizedSheet);
        }

        private void DrawSheetQuantity(PdfContentByte contentByteOverCanvas, BaseFont baseFont,
            float verticalOffset, float horizontalPosition, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            contentByteOverCanvas.BeginText();
            contentByteOverCanvas.SetFontAndSize(baseFont, 9);
            // Example with an offset of 58 and a footer height of 20: the label sits at 83, and
            // the rule below is drawn at 81.
            contentByteOverCanvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.Occurances, horizontalPosition + 0f,
                5f + verticalOffset + Footer.Height, 0);
            contentByteOverCanvas.EndText();

            contentByteOverCanvas.SetLineWidth(0.5f);
            contentByteOverCanvas.MoveTo(horizontalPosition, 0f + verticalOffset + 3f + Footer.Height);
            contentByteOverCanvas.LineTo(horizontalPosition + 150f, 0f + verticalOffset + 3f + Footer.Height);
            contentByteOverCanvas.Stroke();

            // Lowering the offset by 12 puts the count line directly under the label. In the
            // example the count is drawn at 71.
            verticalOffset -= 12f;

            contentByteOverCanvas.BeginText();
            contentByteOverCanvas.SetFontAndSize(baseFont, 9);
            int sheetOccurrence = uniqueOptimizedSheet.Occurances;
            // The count is printed as the localized multiplier prefix followed by the number of
            // times this layout occurs.
            contentByteOverCanvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, string.Concat(Resources.x, sheetOccurrence.ToString()),
                horizontalPosition + 0f, 5f + verticalOffset + Footer.Height, 0);
            contentByteOverCanvas.EndText();
        }

        /// <summary>
        /// Draws the grain icon, its label and a rule above them, then returns the offset raised by
        /// 18 so the next legend block starts higher.
        /// </summary>
        private void DrawForbiddenText(Document document, float verticalOffset, float horizontalPosition,
            PdfContentByte contentByteOverCanvas, BaseFont baseFont,
            IUniqueOptimizedSheet uniqueOptimizedSheet, out float skipWarningTextAbovePanel)
        {
            // Material is dereferenced here without a null check, although
            // GetJobTable allows it to be null.
            Uri imageUri = uniqueOptimizedSheet.Material.HasGrain
                ? new Uri(string.Concat(_lorlaLiaEnvironment.ApplicationImagePath, "estimated.png"))
                : new Uri(string.Concat(_lorlaLiaEnvironment.ApplicationImagePath, "optimized.png"));
            // The image is read from the application image path when it is drawn. One of two icons
            // is picked by the grain flag.
            Image imageEye = Image.GetInstance(imageUri);
            imageEye.ScaleAbsolute(12f, 12f);
            // Example with an offset of 40 and a footer height of 20: the 12 point icon spans 60
            // to 72 and its label starts 15 points to the right at 62.
            imageEye.SetAbsolutePosition(horizontalPosition + 0f, 0f + verticalOffset + Footer.Height);
            document.Add(imageEye);

            contentByteOverCanvas.BeginText();
            contentByteOverCanvas.SetFontAndSize(baseFont, 9);
            contentByteOverCanvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.GrainDirection, horizontalPosition + 15f,
                2f + verticalOffset + Footer.Height, 0);
            contentByteOverCanvas.EndText();

            // The 150 point rule is drawn 15 points above the offset, at 75 in the example.
            contentByteOverCanvas.SetLineWidth(0.5f);
            contentByteOverCanvas.MoveTo(horizontalPosition, 0f + verticalOffset + 15f + Footer.Height);
            contentByteOverCanvas.LineTo(horizontalPosition + 150f, 0f + verticalOffset + 15f + Footer.Height);
            contentByteOverCanvas.Stroke();

            // The returned value is 58 in the example, and DrawSheetQuantity draws from there.
            verticalOffset += 18f;
            skipWarningTextAbovePanel = verticalOffset;
        }
    }
}
