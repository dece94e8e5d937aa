/*
 * Builds a portrait PDF report with one page per unique optimized sheet of a processed job. The
 * constructor fixes the page setup, and GenerateContents then walks the sorted sheets. For each
 * sheet, CreateInfoHeader lays out a two-column table: the narrow left column is a cutting list
 * that groups the sheet's panels by length and width with a count, and the wide right column holds
 * the info block from InfoBlockBuilder. RenderOptimizedSheet then draws the sheet layout straight
 * onto the page content, scaled to fit a box inside the margins. It stacks the edging key, a
 * grain-direction arrow and the sheet's occurrence count in the lower corner, each placed from
 * coordinates the previous step returns. The print render settings created in the constructor are
 * shared by the cutting list's symbol column and the layout drawing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AssemblyMetadata;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Pdf;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.ProJobLayoutReport
{
    /// <summary>
    /// Report subclass whose page setup is fixed in its constructor and whose body comes from the
    /// GenerateContents override; the base constructor receives the margin and size factories and
    /// the section header and footer builders.
    /// </summary>
    public class ProJobLayout : LorlaLia.Report.Report
    {
        private readonly IJob m_job;
        private readonly IPageSizeFactory m_pageSizeFactory;
        private readonly IRightToLeftText m_rightToLeftText;
        private readonly IArialFontFactory m_arialFontFactory;
        private readonly IPhraseFactory m_phraseFactory;
        private readonly IPdfCellFactory m_pdfCellFactory;
        private readonly IPdfTableFactory m_pdfTableFactory;
        private readonly IProcessedJobResultsHolder m_processedJobResultsHolder;
        /// <summary>
        /// Not readonly: RenderOptimizedSheet replaces it with a new renderer bound to each sheet's
        /// own scale and offsets, so after GenerateContents it holds the one for the last sheet
        /// drawn.
        /// </summary>
        private IOptimizationRender m_optimizationRenderer;
        private readonly IOptimizationRenderSettings m_optimizationRenderSettings;
        private readonly IEdgingDashPatterns m_edgingDashPatterns;
        private readonly InfoBlockBuilder m_InfoBlockBuilder;
        private readonly IConvertMeasurementToText m_convertMeasurementToText;
        /// <summary>
        /// Created once by the constructor. AddValueToList reads PieceSymbolOption from it and
        /// RenderOptimizedSheet passes it to Draw, so the cutting list symbols and the drawn layout
        /// follow the same option.
        /// </summary>
        private readonly IOptimizationRenderSettingsGeneral m_printRenderSettings;
        private readonly SheetPanelsFactory m_sheetPanelsFactory;
        private readonly RenderRectFactory m_renderRectFactory;
        private readonly PanelLabelTextDeterminer m_panelLabelTextDeterminer;
        private readonly ISettingsLocalization m_settingsLocalization;
        private readonly INoDataTableBuilder m_noDataTableBuilder;
        private readonly ILorlaLiaEnvironment m_lorlaLiaEnvironment;
        /// <summary>
        /// Created by the constructor rather than injected, and handed to every PdfBaseRenderer
        /// this report builds.
        /// </summary>
        private INormalizeRect m_normalizeRect;
        private readonly IBaseFontFactory m_baseFontFactory;
        private readonly IThreeOfNineFontFactory m_threeOfNineFontFactory;
        private IPdfCellExtensions m_pdfCellExtensions;

        public ProJobLayout(IJob job, IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory, 
            IReportSectionHeaderBuilder reportSectionHeaderBuilder, IReportSectionFooterBuilder reportSectionFooterBuilder, 
            IRightToLeftText rightToLeftText, IArialFontFactory arialFontFactory, IPhraseFactory phraseFactory, 
            IPdfCellFactory pdfCellFactory, IPdfTableFactory pdfTableFactory, IProcessedJobResultsHolder processedJobResultsHolder, 
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory, 
            IOptimizationRenderSettings optimizationRenderSettings, IEdgingDashPatterns edgingDashPatterns, IConvertMeasurementToText convertMeasurementToText,
            IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator, SheetPanelsFactory sheetPanelsFactory, RenderRectFactory renderRectFactory, 
            PanelLabelTextDeterminer panelLabelTextDeterminer, ISettingsLocalization settingsLocalization, INoDataTableBuilder noDatTableBuilder, 
            ILorlaLiaEnvironment lorlaLiaEnvironment, IPdfCellExtensions pdfCellExtensions, IBaseFontFactory baseFontFactory, IThreeOfNineFontFactory threeOfNineFontFactory, 
            bool isAvailable)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            // Stored on the base report straight from the constructor argument; nothing else in
            // this class reads it.
            IsAvailable = isAvailable;

            m_threeOfNineFontFactory = threeOfNineFontFactory;
            m_baseFontFactory = baseFontFactory;
            m_lorlaLiaEnvironment = lorlaLiaEnvironment;

            m_job = job;
            m_pageSizeFactory = pageSizeFactory;
            m_rightToLeftText = rightToLeftText;
            m_arialFontFactory = arialFontFactory;
            m_phraseFactory = phraseFactory;
            m_pdfCellFactory = pdfCellFactory;
            m_pdfTableFactory = pdfTableFactory;
            m_processedJobResultsHolder = processedJobResultsHolder;
            m_optimizationRenderSettings = optimizationRenderSettings;
            m_edgingDashPatterns = edgingDashPatterns;
            m_convertMeasurementToText = convertMeasurementToText;
            m_sheetPanelsFactory = sheetPanelsFactory;
            m_renderRectFactory = renderRectFactory;
            m_panelLabelTextDeterminer = panelLabelTextDeterminer;
            m_settingsLocalization = settingsLocalization;
            m_noDataTableBuilder = noDatTableBuilder; 
            
            // InitializePageSize reads m_pageSizeFactory, so that field has to be assigned above
            // before this call runs.
            InitializePageSize();
            // Top, left and right margins get 40 points and the bottom 60; CreateInfoHeader and
            // RenderOptimizedSheet both derive their sizes from these values.
            InitializeMargins(40, 60);
            InitializeOrientation();
            Settings.StartOnNewPage = true;
            m_pdfCellExtensions = pdfCellExtensions;

            // The info block builder receives the same table, cell, phrase and measurement helpers
            // as this report, so both columns of the info header use the same formatting services.
            m_InfoBlockBuilder = new InfoBlockBuilder(pdfTableFactory, rightToLeftText, pdfCellFactory, phraseFactory, processedJobResultsHolder, uniqueLayoutDisplayGenerator, convertMeasurementToText, pdfCellExtensions);

            m_normalizeRect = new NormalizeRect();

            // Created last; it is first read when contents are generated, not during construction.
            m_printRenderSettings = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
        }

        private void InitializeOrientation()
        {
            Settings.Orientation = PageOrientation.Portrait;
        }

        private void InitializeMargins(float margin, float footer)
        {
            Settings.Margin.Bottom = footer;
            Settings.Margin.Top = margin;
            Settings.Margin.Left = margin;
            Settings.Margin.Right = margin;
        }

        private void InitializePageSize()
        {
            Settings.PageSize = m_pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Builds the left column of the info header: three full-width lines with the material
        /// name, the sheet size and the cutting list title, then a four-column heading row, then
        /// one row per distinct panel size in pieceIndexQty. The widths 28, 28, 28 and 15 are
        /// relative, so the quantity column gets 15/99 of the width.
        /// </summary>
        private PdfPTable CreateCuttingList(Font tableHeaderFont, Font cuttingListFont, Dictionary<string, OptimizedPanelEntry> pieceIndexQty, string materialUid)
        {
            PdfPTable cuttingListTable = m_pdfTableFactory.Create(4, CreateCuttingListHeaderRowCell(), m_rightToLeftText.TextLeftToRight, new List<float> { 28, 28, 28, 15});
            cuttingListTable.WidthPercentage = 100;

            // GetRelatedUsedMaterial returns null when no used sheet material has this UID, and
            // reading Name then throws, so the sheet's material must be among the job's used sheet
            // materials.
            AddCuttingListCell(cuttingListFont, 4, cuttingListTable, GetRelatedUsedMaterial(materialUid).Name);
            AddCuttingListCell(cuttingListFont, 4, cuttingListTable, LorlaLia.Languages.Properties.Resources.SheetSize + LorlaLia.Languages.Properties.Resources.Separator + GetRelatedUsedMaterial(materialUid).Dimensions);
            AddCuttingListCell(cuttingListFont, 4, cuttingListTable, LorlaLia.Languages.Properties.Resources.CuttingList);

            AddCuttingListHeaderCell(LorlaLia.Languages.Properties.Resources.Symbol, tableHeaderFont, cuttingListTable);
            // The two dimension headings go through the same ReverseOrder and FixOrder calls as
            // the values in AddValueToList, so each heading stays above its matching figures
            // whichever order the localization setting picks.
            AddCuttingListHeaderCell(ReverseOrder(LorlaLia.Languages.Properties.Resources.Length, LorlaLia.Languages.Properties.Resources.Width), tableHeaderFont, cuttingListTable);
            AddCuttingListHeaderCell(FixOrder(LorlaLia.Languages.Properties.Resources.Length, LorlaLia.Languages.Properties.Resources.Width), tableHeaderFont, cuttingListTable);
            AddCuttingListHeaderCell(LorlaLia.Languages.Properties.Resources.Qty, tableHeaderFont, cuttingListTable);

            foreach (var pieceIndexQtyEntry in pieceIndexQty)
            {
                OptimizedPanelEntry optimizedPanelEntry = pieceIndexQtyEntry.Value;

                // Rows are written with the font passed as tableHeaderFont; cuttingListFont is
                // used only for the three full-width lines above.
                AddValueToList(optimizedPanelEntry, tableHeaderFont, cuttingListTable);
            }

            return cuttingListTable;
        }

        /// <summary>
        /// Returns the text for the first dimension column: length when
        /// DimensionsDisplayLengthFirst is set, otherwise width. For a 600 by 400 piece the column
        /// shows 600 with the setting on and 400 with it off.
        /// </summary>
        private string ReverseOrder(string length, string width)
        {
            return m_settingsLocalization.DimensionsDisplayLengthFirst ? length: width;
        }

        /// <summary>
        /// Counterpart of ReverseOrder for the second dimension column; it returns the argument
        /// ReverseOrder did not, so the two columns together show each dimension once.
        /// </summary>
        private string FixOrder(string length, string width)
        {
            return m_settingsLocalization.DimensionsDisplayLengthFirst ? width : length;
        }

        /// <summary>
        /// Adds a borderless, centred cell spanning colSpan columns; with colSpan 4 it fills a
        /// whole row of the cutting list table.
        /// </summary>
        private void AddCuttingListCell(Font font, int colSpan, PdfPTable cuttingListTable, string text)
        {
            var cell = new PdfPCell(m_phraseFactory.Create(text, font)) { Colspan = colSpan };

            m_pdfCellExtensions.SetBorderWidth(cell, 0, 0, 0, 0);
            m_pdfCellExtensions.SetPadding(cell, 0, 0, 5, 5);

            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

            cuttingListTable.AddCell(cell);
        }

        /// <summary>
        /// Adds one borderless, centred heading cell spanning a single column, with smaller padding
        /// values than AddCuttingListCell; four calls fill one row.
        /// </summary>
        private void AddCuttingListHeaderCell(string text, Font font, PdfPTable cuttingListTable)
        {
            var cell = new PdfPCell(m_phraseFactory.Create(text, font));
            m_pdfCellExtensions.SetBorderWidth(cell, 0, 0, 0, 0);
            m_pdfCellExtensions.SetPadding(cell, 0, 0, 3, 3);

            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cuttingListTable.AddCell(cell);
        }

        /// <summary>
        /// Writes one four-cell row for a panel group. The symbol cell shows SymbolIndex as a
        /// number, or the converter's text when the print settings choose alphabetical symbols. The
        /// dimensions come from the linked input piece as display text, and the last cell shows
        /// Index, which GetPanelPerLength uses as the group's count. The panel shown is the first
        /// one added to its group, so its symbol stands for all panels of that size.
        /// </summary>
        private void AddValueToList(OptimizedPanelEntry optimizedPanelEntry, Font font, PdfPTable cuttingListTable)
        {
            string copies = optimizedPanelEntry.Panel.SymbolIndex.ToString();
            if (m_printRenderSettings.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical)
            {
                copies = SheetPanelSymbolConverter.ConvertNumberToLetter(optimizedPanelEntry.Panel.SymbolIndex);
            }
            cuttingListTable.AddCell(m_phraseFactory.Create(copies, font));

            string lengthText = m_convertMeasurementToText.ConvertBaseMeasureToString(optimizedPanelEntry.Panel.LinkedOptimizationInputPiece.Length);
            string widthText = m_convertMeasurementToText.ConvertBaseMeasureToString(optimizedPanelEntry.Panel.LinkedOptimizationInputPiece.Width);

            cuttingListTable.AddCell(m_phraseFactory.Create(ReverseOrder(lengthText, widthText), font));
            cuttingListTable.AddCell(m_phraseFactory.Create(FixOrder(lengthText, widthText), font));
            cuttingListTable.AddCell(m_phraseFactory.Create(optimizedPanelEntry.Index.ToString(), font));
        }

        /// <summary>
        /// Returns the first used sheet material whose UID equals materialUid, or null if none
        /// matches.
        /// </summary>
        private ISheetMaterial GetRelatedUsedMaterial(string materialUid)
        {
            return m_processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(c => c.UID == materialUid);
        }

        /// <summary>
        /// Builds the table at the top of each sheet's page. The cutting list cell is fixed at the
        /// page height less the top and bottom margins: on a page 842 points high with margins of
        /// 40 and 60 that is 742 points, so the list runs down the whole printable height beside
        /// the drawn sheet.
        /// </summary>
        PdfPTable CreateInfoHeader(Font infoHeaderFont, Font font, Font jobNameFont, IUniqueOptimizedSheet optimizedJob, Font optimizationLayoutNameFont)
        {
            var table = m_pdfTableFactory.Create(2, m_pdfCellFactory.CreateDefaultCell2(), m_rightToLeftText.TextLeftToRight, new List<float> { 25, 75 });

            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.SpacingAfter = 0;

            //Add header
            var infoBlockHeader = new PdfPCell(m_InfoBlockBuilder.BuildInfoBlockHeader(m_job, infoHeaderFont, jobNameFont, optimizedJob, optimizationLayoutNameFont))
            {
                Colspan = 0,
                HorizontalAlignment = Element.ALIGN_CENTER
            };

            m_pdfCellExtensions.SetBorderWidth(infoBlockHeader, 1, 1, 1, 0);

            IEnumerable<IOptimizedPanel> optimizedPanels = optimizedJob.LayoutPanels;
            // Groups this sheet layout's panels by size before the cutting list is built.
            Dictionary<string, OptimizedPanelEntry> pieceIndexQty = GetPanelPerLength(optimizedPanels);
            string materialUid = optimizedJob.Material.MaterialUid;

            var cuttingListCell = new PdfPCell(CreateCuttingList(infoHeaderFont, font, pieceIndexQty, materialUid))
            {
                Colspan = 0,
                FixedHeight = Settings.PageSize.Size.Height - Settings.Margin.Top - Settings.Margin.Bottom,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            m_pdfCellExtensions.SetBorderWidth(cuttingListCell, 1, 0, 1, 0);

            // Cells fill the columns in the order they are added, so the cutting list takes the
            // first, 25% column and the info block the second, 75% column.
            table.AddCell(cuttingListCell);
            table.AddCell(infoBlockHeader);

            return table;
        }

        /// <summary>
        /// Groups panels by the length and width of their linked input piece, keeping the first
        /// panel of each group and counting members in the entry's Index. An empty sequence gives
        /// an empty dictionary, and the cutting list then has headings but no rows.
        /// </summary>
        private static Dictionary<string, OptimizedPanelEntry> GetPanelPerLength(IEnumerable<IOptimizedPanel> panels)
        {
            var pieceIndexQty = new Dictionary<string, OptimizedPanelEntry>();
            foreach (IOptimizedPanel panel in panels)
            {
                // Panels whose linked input piece has the same length and width share one row. The
                // key joins both values as invariant-culture text with an "x" between them, so three
                // 600 x 400 panels give the key "600x400" and a single entry whose Index is 3.
                string indexKey = panel.LinkedOptimizationInputPiece.Length.ToString(CultureInfo.InvariantCulture) + "x" + panel.LinkedOptimizationInputPiece.Width.ToString(CultureInfo.InvariantCulture);

                if (pieceIndexQty.ContainsKey(indexKey))
                {
                    // A repeated size only raises the count of the existing entry; the later panel
                    // itself is not kept.
                    pieceIndexQty[indexKey].Index++;
                }
                else
                {
                    pieceIndexQty.Add(indexKey, new OptimizedPanelEntry(panel, 1));
                }
            }

            return pieceIndexQty;
        }

        /// <summary>
        /// Default cell handed to the cutting list table factory: no borders except a 0.5-point
        /// black top rule, 3 points of padding above and below and none at the sides, centred, and
        /// no wrapping when text runs left to right.
        /// </summary>
        private PdfPCell CreateCuttingListHeaderRowCell()
        {
            var cell = new PdfPCell
            {
                PaddingBottom = 3,
                HorizontalAlignment = Element.ALIGN_CENTER,
                BorderWidth = 0f,
                PaddingTop = 3,
                BorderWidthBottom = 0.0f,
                BorderWidthTop = 0.5f,
                PaddingLeft = 0,
                PaddingRight = 0,
                BorderColor = new BaseColor(0, 0, 0),
                NoWrap = m_rightToLeftText.TextLeftToRight
            };

            return cell;
        }

        /// <summary>
        /// Builds the regular and bold text fonts from one base font, plus a separate font at size
        /// 20 for the layout name in the info block. It then writes one page per sheet in
        /// SortedOptimizedSheets order: the info header table first, then the drawing on direct
        /// content.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            BaseFont baseFont = m_arialFontFactory.Get();

            var titleFont = new Font(baseFont, 14, Font.BOLD);
            var infoHeaderFont = new Font(baseFont, 8, Font.BOLD);
            var font = new Font(baseFont, 8);

            BaseFont font1 = m_threeOfNineFontFactory.Get();
            var fontLayout = new Font(font1, 20);

            // When there are no unique sheets, the no-data table is added; the loop below still
            // runs over SortedOptimizedSheets.
            if (!m_processedJobResultsHolder.UniqueOptimizedSheets.Any())
            {
                document.Add(m_noDataTableBuilder.Build());
            }

            using (IEnumerator<IUniqueOptimizedSheet> optimizedSheetEnumerator = m_processedJobResultsHolder.UniqueOptimizedSheets.SortedOptimizedSheets.GetEnumerator())
            {
                while (optimizedSheetEnumerator.MoveNext())
                {
                    IUniqueOptimizedSheet optimizedSheet = optimizedSheetEnumerator.Current;

                    PdfPTable infoHeader = CreateInfoHeader(font, infoHeaderFont, titleFont, optimizedSheet, fontLayout);
                    document.Add(infoHeader);

                    RenderOptimizedSheet(writer, document, optimizedSheet);

                    // A page break follows every sheet except the one that is the same object as
                    // the last element of UniqueOptimizedSheets. The operands are interface-typed,
                    // so == compares references, and no break is added after that sheet.
                    IUniqueOptimizedSheet lastouniqueOptimizedSheet = m_processedJobResultsHolder.UniqueOptimizedSheets.Last();
                    bool isLast = optimizedSheet == lastouniqueOptimizedSheet;

                    if (!isLast)
                    {
                        document.NewPage();
                    }
                }
            }
        }

        /// <summary>
        /// Draws one sheet onto the page's direct content, outside the table flow. The drawing box
        /// keeps 150 points beyond the left margin and 120 beyond the top margin, plus 20 beyond
        /// the right and bottom margins; for right-to-left text the 150 and 20 swap sides.
        /// </summary>
        private void RenderOptimizedSheet(PdfWriter writer, Document document, IUniqueOptimizedSheet optimizedSheet)
        {
            float left = Settings.Margin.Left + 150;
            float top = Settings.Margin.Top + 120;
            float right = Settings.Margin.Right + 20;
            float bottom = Settings.Margin.Bottom + 20;

            if (m_rightToLeftText.RunDirection == PdfWriter.RUN_DIRECTION_RTL)
            {
                left = Settings.Margin.Left + 20;
                right = Settings.Margin.Right + 150;
            }

            // With a 595 by 842 page and margins of 40, 40, 40 and 60, top is 160, bottom 80, left
            // 190 and right 60, so the box is 345 wide and 602 high; the 25% info-header column
            // ends near 169 points, left of this box.
            float height = Settings.PageSize.Size.Height - top - bottom;
            float width = Settings.PageSize.Size.Width - left - right;

            double heightScale = height / optimizedSheet.Position.Height;
            double widthScale = width / optimizedSheet.Position.Width;

            // The smaller scale keeps both sides inside the box without distortion. A sheet 2440
            // wide and 1220 high gives 345/2440 ≈ 0.141 and 602/1220 ≈ 0.493, so 0.141 is used and
            // the width fills the box.
            double scale = Math.Min(heightScale, widthScale);

            // The writer takes the report's text run direction before anything is drawn on its
            // direct content.
            writer.RunDirection = m_rightToLeftText.RunDirection;

            PdfContentByte cb = writer.DirectContent;

            var pdfBaseRenderer = new PdfBaseRenderer(cb, top, left, scale, Settings.PageSize.Size.Height, optimizedSheet.Size.Length,
                optimizedSheet.Size.Width, m_normalizeRect, m_baseFontFactory);

            // A new renderer is built per sheet because its PdfBaseRenderer carries this sheet's
            // offsets, scale and size.
            m_optimizationRenderer = new LorlaLia.OptimizationRender.OptimizationRender(pdfBaseRenderer, m_convertMeasurementToText,
                m_sheetPanelsFactory, m_renderRectFactory, m_panelLabelTextDeterminer, 
                m_lorlaLiaEnvironment, m_optimizationRenderSettings);

            m_optimizationRenderer.Draw(optimizedSheet, m_printRenderSettings, m_edgingDashPatterns, null);

            // The font for the key, grain and occurrence text is loaded from a fixed file path on
            // every call, embedded with Identity-H encoding.
            BaseFont bf = BaseFont.CreateFont(@"C:\Windows\fonts\LibreBarcode128Text-Regular.ttf", "Identity-H", true);
           
            float bottomRightBottom = 0;
            float bottomRightLeft = 0;

            // The edging key is drawn first and reports through its out parameters the bottom and
            // left positions the other blocks stack from. DrawBarcode and DrawOccurrences must
            // follow in this order, since each uses the position the previous one produced.
            var edgingKeyRenderer = new EdgingKeyRenderer(m_rightToLeftText, m_edgingDashPatterns, Footer, m_processedJobResultsHolder, m_phraseFactory);
            edgingKeyRenderer.DrawEdgingKey(cb, bf, document, out bottomRightBottom, out bottomRightLeft);

            float bottomRightTop;
            DrawBarcode(document, bottomRightBottom, bottomRightLeft, cb, bf, optimizedSheet, out bottomRightTop);

            DrawOccurrences(cb, bf, bottomRightTop, bottomRightLeft, optimizedSheet);
        }

        /// <summary>
        /// Draws the occurrence block above the grain block. The label sits 90 points above
        /// bottomRightTop plus the footer height, a 128-point rule 10 points higher, and the count
        /// in 40-point type 40 points below the label. With bottomRightTop 260 and a footer 30
        /// high, the label is at 380, the rule at 390 and the count, prefixed with the x resource,
        /// at 340.
        /// </summary>
        private void DrawOccurrences(PdfContentByte cb, BaseFont bf, float bottomRightTop, float bottomRightLeft, IUniqueOptimizedSheet optimizedSheet)
        {
            cb.BeginText();
            cb.SetFontAndSize(bf, 8);
            cb.ShowTextAligned(0, LorlaLia.Languages.Properties.Resources.Occurances, bottomRightLeft + 40, 90 + bottomRightTop + Footer.Height, 0);
            cb.EndText();

            cb.SetLineWidth(0.75f);
            cb.MoveTo(bottomRightLeft, 90 + bottomRightTop + 10 + Footer.Height);
            cb.LineTo(bottomRightLeft + 128, 90 + bottomRightTop + 10 + Footer.Height);
            cb.Stroke();

            // Lowering the base by 40 puts the large count below its label instead of on top of
            // it.
            bottomRightTop = bottomRightTop - 40;

            cb.BeginText();
            cb.SetFontAndSize(bf, 40);
            cb.ShowTextAligned(0, LorlaLia.Languages.Properties.Resources.x + optimizedSheet.Occurances, bottomRightLeft + 40, 90 + bottomRightTop + Footer.Height, 0);
            cb.EndText();
        }

        /// <summary>
        /// Draws the grain-direction block above the edging key: an up arrow image when the
        /// material has grain, a diagonal arrow otherwise, loaded from the application's Images
        /// resources and scaled to fit 48 by 48 points. PDF y grows upward, so adding to
        /// bottomRightBottom moves things higher. With bottomRightBottom 200 and a footer 30 high,
        /// the image goes at 260, the label at 320 and the rule at 330.
        /// </summary>
        private void DrawBarcode(Document document, float bottomRightBottom, float bottomRightLeft, PdfContentByte cb, BaseFont bf, IUniqueOptimizedSheet optimizedSheet,
            out float bottomRightTop)
        {
            Uri resourcesLocation = optimizedSheet.Material.HasGrain
                ? new Uri(m_lorlaLiaEnvironment.ApplicationResourcesPath + @"\Images" + @"\UpArrow.png")
                : new Uri(m_lorlaLiaEnvironment.ApplicationResourcesPath + @"\Images" + @"\DiagonalArrow.png");

            Image image = Image.GetInstance(resourcesLocation);
            image.ScaleToFit(48, 48);
            image.SetAbsolutePosition(bottomRightLeft + 40, 30 + bottomRightBottom + Footer.Height);
            document.Add(image);

            cb.BeginText();
            cb.SetFontAndSize(bf, 8);
            cb.ShowTextAligned(0, LorlaLia.Languages.Properties.Resources.GrainDirection, bottomRightLeft + 40, 90 + bottomRightBottom + Footer.Height, 0);
            cb.EndText();

            cb.SetLineWidth(0.75f);
            cb.MoveTo(bottomRightLeft, 90 + bottomRightBottom + 10 + Footer.Height);
            cb.LineTo(bottomRightLeft + 128, 90 + bottomRightBottom + 10 + Footer.Height);
            cb.Stroke();

            // The returned top is the input plus 60 without the footer height, which
            // DrawOccurrences adds again itself; the example above yields 260.
            bottomRightBottom = bottomRightBottom + 60;

            bottomRightTop = bottomRightBottom;
        }
    }
}
