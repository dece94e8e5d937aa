/*
 * Produces a landscape A4 PDF report with one page for each unique optimized sheet. The
 * constructor fixes the page size, margins, orientation and footer, and builds the helpers that
 * are shared by every page. GenerateContents walks the sheets held by the processed results
 * holder. For each sheet it adds a two-column table to the document flow, holding the cutting list
 * and an info block. It then draws the sheet layout straight onto the writer's content layer,
 * scaled into the area beside that table, and adds an edging key, a grain-direction line and the
 * occurrence count. When there are no sheets, a no-data table is added instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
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
using LorlaLia.Settings.Interfaces;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Reports.JobLayoutReport
{
    /// <summary>
    /// Report subclass that supplies GenerateContents; page settings are written to the inherited
    /// Settings in the constructor, before any content is generated.
    /// </summary>
    public class JobLayout : Report.Report
    {
        private readonly IBaseFontFactory m_baseFontFactory;
        private readonly IJobLayoutReportDataGenerator m_jobLayoutReportDataGenerator;

        private readonly ILorlaLiaEnvironment m_lorlaLiaEnvironment;
        private readonly IJob m_job;
        private readonly IPageSizeFactory m_pageSizeFactory;
        private readonly IRightToLeftText m_rightToLeftText;
        private readonly IArialFontFactory m_arialFontFactory;
        private readonly IPhraseFactory m_phraseFactory;
        private readonly IPdfCellFactory m_pdfCellFactory;
        private readonly IPdfTableFactory m_pdfTableFactory;
        private readonly IProcessedJobResultsHolder m_processedJobResultsHolder;
        private readonly IPdfCellExtensions m_pdfCellExtensions;
        private readonly InfoBlockBuilder m_infoBlockBuilder;
        private readonly IConvertMeasurementToText m_convertMeasurementToText;
        /// <summary>
        /// Not readonly because AssignJobAndSheet replaces it for every sheet, so it only ever
        /// holds the renderer for the most recently drawn sheet.
        /// </summary>
        private IOptimizationRender m_optimizationRender;
        private readonly IOptimizationRenderSettings m_optimizationRenderSettings;
        private readonly IEdgingDashPatterns m_edgingDashPatterns;
        private readonly INoDataTableBuilder m_noDatTableBuilder;
        private readonly IUniqueLayoutDisplayGenerator m_uniqueLayoutDisplayGenerator;
        /// <summary>
        /// One print-settings object, created in the constructor, feeds both the cutting list data
        /// and the layout drawing, so the two agree for every sheet.
        /// </summary>
        private readonly IOptimizationRenderSettingsGeneral m_optimizationRenderSettingsGeneral;
        private readonly SheetPanelsFactory m_sheetPanelsFactory;
        private readonly RenderRectFactory m_renderRectFactory;
        private readonly PanelLabelTextDeterminer m_panelLabelTextDeterminer;
        private readonly ISettingsLocalization m_settingsLocalization;
        private readonly INormalizeRect m_normalizeRect;

        /// <summary>
        /// The pageSizeFactory goes both to the base report and to m_pageSizeFactory, because
        /// SetPageSize reads the field after base construction.
        /// </summary>
        public JobLayout(IJob job,
                         IPageSizeFactory pageSizeFactory,
                         IPageMarginFactory pageMarginFactory,
                         IReportSectionHeaderBuilder reportSectionHeaderBuilder,
                         IReportSectionFooterBuilder reportSectionFooterBuilder,
                         IRightToLeftText rightToLeftText,
                         IArialFontFactory arialFontFactory,
                         IPhraseFactory phraseFactory,
                         IPdfCellFactory pdfCellFactory,
                         IPdfTableFactory pdfTableFactory,
                         IProcessedJobResultsHolder processedJobResultsHolder,
                         OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
                         IOptimizationRenderSettings optimizationRenderSettings,
                         IEdgingDashPatterns edgingDashPatterns,
                         IConvertMeasurementToText convertMeasurementToText,
                         IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
                         SheetPanelsFactory sheetPanelsFactory,
                         RenderRectFactory renderRectFactory,
                         PanelLabelTextDeterminer panelLabelTextDeterminer,
                         ISettingsLocalization settingsLocalization,
                         INoDataTableBuilder noDatTableBuilder,
                         ILorlaLiaEnvironment lorlaLiaEnvironment,
                         IPdfCellExtensions pdfCellExtensions,
                         IBaseFontFactory baseFontFactory,
                         IJobLayoutReportDataGenerator jobLayoutReportDataGenerator) :
                             base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            m_baseFontFactory = baseFontFactory;
            m_jobLayoutReportDataGenerator = jobLayoutReportDataGenerator;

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
            m_uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
            m_sheetPanelsFactory = sheetPanelsFactory;
            m_renderRectFactory = renderRectFactory;
            m_panelLabelTextDeterminer = panelLabelTextDeterminer;
            m_settingsLocalization = settingsLocalization;
            m_noDatTableBuilder = noDatTableBuilder;

            // This must stay after the assignment of m_pageSizeFactory above, since SetPageSize
            // dereferences that field and would fail on null if called earlier.
            SetPageSize();
            // Called with (10, 15), this gives a top margin of 15 and a left, right and bottom
            // margin of 10 each, stored in Settings exactly as given.
            SetPageMarginMillimeters(10f, 15f);
            SetPageOrientation();
            Settings.ShowFooter = true;

            m_pdfCellExtensions = pdfCellExtensions;
            // m_pdfCellExtensions is assigned just above because the builder receives it here; the
            // builder also gets this report instance.
            m_infoBlockBuilder = new InfoBlockBuilder(m_pdfTableFactory, m_rightToLeftText, m_pdfCellFactory, m_phraseFactory, m_pdfCellExtensions, this);

            m_normalizeRect = new NormalizeRect();
            m_optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// Only the top edge takes its own value; the other three edges share the sides value.
        /// </summary>
        private void SetPageMarginMillimeters(float sides, float top)
        {
            Settings.Margin.Top = top;
            Settings.Margin.Left = sides;
            Settings.Margin.Right = sides;
            Settings.Margin.Bottom = sides;
        }

        private void SetPageSize()
        {
            Settings.PageSize = m_pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Builds a four-column table: three full-width title rows (material name, dimensions,
        /// cutting list text), then a row of column headings, then one row per cutting list entry.
        /// The widths 40/20/20/20 are relative shares of the full table width. The factory gets the
        /// TextLeftToRight flag as its direction argument and the grey header cell from
        /// CreateTableHeaderCell.
        /// </summary>
        private PdfPTable BuildCuttingListTable(Font cellFont, Font titleFont, CuttingListTable cuttingListTable)
        {
            IPdfTableFactory tableFactory = m_pdfTableFactory;
            int columnCount = 4;
            PdfPCell headerCell = CreateTableHeaderCell();
            bool isRightToLeft = m_rightToLeftText.TextLeftToRight;
            List<float> columnWidths = new List<float>();
            columnWidths.Add(40);
            columnWidths.Add(20);
            columnWidths.Add(20);
            columnWidths.Add(20);

            PdfPTable pdfPTable = tableFactory.Create(columnCount, headerCell, isRightToLeft, columnWidths);
            pdfPTable.WidthPercentage = 100f;
            // A colspan of 4 makes each title cell fill a whole row, so the three titles stack
            // vertically above the column headings.
            AddHeaderCell(titleFont, 4, pdfPTable, cuttingListTable.SheetMaterialName);
            AddHeaderCell(titleFont, 4, pdfPTable, cuttingListTable.SheetMaterialDimensions);
            AddHeaderCell(titleFont, 4, pdfPTable, cuttingListTable.CuttingListText);
            AddColumnHeaderCell(Resources.Symbol, cellFont, pdfPTable);
            // Headings pass the localized Length and Width names through the same swap as the row
            // values, so each heading always matches the values beneath it.
            AddColumnHeaderCell(GetLengthAndFallBackText(Resources.Length, Resources.Width), cellFont, pdfPTable);
            AddColumnHeaderCell(GetWidthAndFallBackText(Resources.Length, Resources.Width), cellFont, pdfPTable);
            AddColumnHeaderCell(Resources.Qty, cellFont, pdfPTable);

            foreach (CuttingListTableRow cuttingListTableRow in cuttingListTable.TableRows)
                AddCuttingListTableRow(cuttingListTableRow, cellFont, pdfPTable);

            return pdfPTable;
        }

        private string GetLengthAndFallBackText(string partLength, string partWidth)
        {
            // When dimensions show the length first the length column shows the length. Otherwise it shows
            // the width value; the swap applies to both the headings and the rows.
            return m_settingsLocalization.DimensionsDisplayLengthFirst ? partLength : partWidth;
        }

        private string GetWidthAndFallBackText(string partLength, string partWidth)
        {
            // The width column mirrors the length column. It shows the width when the length is
            // shown first, and the length otherwise.
            return m_settingsLocalization.DimensionsDisplayLengthFirst ? partWidth : partLength;
        }

        /// <summary>
        /// Full-width title cell: left aligned, no border and equal padding of 2 on every side, so
        /// titles read as plain text above the grid.
        /// </summary>
        private void AddHeaderCell(Font font, int colspan, PdfPTable pdfPTable, string text)
        {
            PdfPCell cellOne = new PdfPCell(m_phraseFactory.Create(text, font));
            cellOne.Colspan = colspan;
            cellOne.HorizontalAlignment = Element.ALIGN_LEFT;
            PdfPCell cell = cellOne;
            m_pdfCellExtensions.SetBorderWidth(cell, 0f, 0f, 0f, 0f);
            m_pdfCellExtensions.SetPadding(cell, 2f, 2f, 2f, 2f);
            pdfPTable.AddCell(cell);
        }

        /// <summary>
        /// Column heading cell: centred, with a 0.5 border on every side, so it is outlined unlike
        /// the title rows.
        /// </summary>
        private void AddColumnHeaderCell(string text, Font font, PdfPTable pdfPTable)
        {
            PdfPCell cellOne = new PdfPCell(m_phraseFactory.Create(text, font));
            cellOne.HorizontalAlignment = Element.ALIGN_CENTER;
            PdfPCell cell = cellOne;
            m_pdfCellExtensions.SetBorderWidth(cell, 0.5f, 0.5f, 0.5f, 0.5f);
            m_pdfCellExtensions.SetPadding(cell, 2f, 2f, 2f, 4f);
            pdfPTable.AddCell(cell);
        }

        /// <summary>
        /// The four cells must be added in this order to land in the Symbol, first dimension,
        /// second dimension and Qty columns. The two dimension cells use the same length/width swap
        /// as the headings.
        /// </summary>
        private void AddCuttingListTableRow(CuttingListTableRow row, Font font, PdfPTable pdfPTable)
        {
            pdfPTable.AddCell(m_phraseFactory.Create(row.Symbol, font));
            pdfPTable.AddCell(m_phraseFactory.Create(GetLengthAndFallBackText(row.Length, row.Width), font));
            pdfPTable.AddCell(m_phraseFactory.Create(GetWidthAndFallBackText(row.Length, row.Width), font));
            pdfPTable.AddCell(m_phraseFactory.Create(row.Qty, font));
        }

        /// <summary>
        /// Builds the page's top-level two-column table, with relative widths 30 and 70. The
        /// cutting list is added first and the info block second, so the cutting list takes the 30
        /// share and the info block the 70 share. Both cells have no border, so only the inner
        /// tables show lines.
        /// </summary>
        private PdfPTable BuildSheetTable(Font regularFont, Font boldFont, Font headerFont, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            IPdfTableFactory tableFactory = m_pdfTableFactory;
            int columnCount = 2;
            PdfPCell defaultCell = m_pdfCellFactory.CreateDefaultCell2();
            bool isRightToLeft = m_rightToLeftText.TextLeftToRight;
            List<float> columnWidths = new List<float>();
            columnWidths.Add(30);
            columnWidths.Add(70);

            PdfPTable pdfPTable = tableFactory.Create(columnCount, defaultCell, isRightToLeft, columnWidths);
            pdfPTable.WidthPercentage = 100f;
            pdfPTable.HorizontalAlignment = Element.ALIGN_LEFT;
            pdfPTable.SpacingAfter = 0f;

            // The header data for the info block comes from the job, the current sheet and the
            // layout display generator, through the report data generator.
            HeaderData headerData = m_jobLayoutReportDataGenerator.GetHeaderData(m_job, uniqueOptimizedSheet, m_uniqueLayoutDisplayGenerator);
            PdfPCell infoCell = new PdfPCell(m_infoBlockBuilder.BuildInfoBlockHeader(headerData, regularFont, headerFont));
            infoCell.Colspan = 1;
            infoCell.HorizontalAlignment = Element.ALIGN_LEFT;
            m_pdfCellExtensions.SetBorderWidth(infoCell, 0f, 0f, 0f, 0f);

            // The material's MaterialUid is what the data generator receives as the material name
            // for the cutting list.
            string materialName = uniqueOptimizedSheet.Material.MaterialUid;
            CuttingListTable cuttingListTable = m_jobLayoutReportDataGenerator.GetCuttingListTable(uniqueOptimizedSheet, materialName, m_optimizationRenderSettingsGeneral);
            PdfPCell cuttingListCell = new PdfPCell(BuildCuttingListTable(regularFont, boldFont, cuttingListTable));
            cuttingListCell.Colspan = 1;
            // Fixed to the page height less the top and bottom margins (with margins 15 and 10,
            // page height minus 25), so the cutting list cell fills the printable height whether
            // the list is short or long.
            cuttingListCell.FixedHeight = Settings.PageSize.Size.Height - Settings.Margin.Top - Settings.Margin.Bottom;
            cuttingListCell.HorizontalAlignment = Element.ALIGN_LEFT;
            m_pdfCellExtensions.SetBorderWidth(cuttingListCell, 0f, 0f, 0f, 0f);

            // The order of AddCell decides the column: the cutting list cell fills the first
            // column and the info cell the second.
            pdfPTable.AddCell(cuttingListCell);
            pdfPTable.AddCell(infoCell);
            return pdfPTable;
        }

        /// <summary>
        /// Default cell style for the cutting list table: a thin 0.5 border, centred text, light
        /// grey background (220, 220, 220), and a minimum height of 12.
        /// </summary>
        private PdfPCell CreateTableHeaderCell()
        {
            PdfPCell pdfPCell = new PdfPCell();
            pdfPCell.BorderWidth = 0.5f;
            pdfPCell.HorizontalAlignment = Element.ALIGN_CENTER;
            pdfPCell.PaddingTop = 2f;
            pdfPCell.PaddingBottom = 4f;
            pdfPCell.PaddingLeft = 1.5f;
            pdfPCell.PaddingRight = 1.5f;
            pdfPCell.MinimumHeight = 12f;
            pdfPCell.ExtraParagraphSpace = 0f;
            pdfPCell.BackgroundColor = new BaseColor(220, 220, 220);
            // Header text is kept from wrapping only when the text direction is left-to-right.
            pdfPCell.NoWrap = m_rightToLeftText.TextLeftToRight;
            return pdfPCell;
        }

        /// <summary>
        /// Creates three fonts from the Arial base font (10 bold for headers, 8 bold, 8 regular)
        /// and renders the sheets in the order the results holder gives them.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            BaseFont baseFont = m_arialFontFactory.Get();
            Font headerFont = new Font(baseFont, 10f, Font.BOLD);
            Font boldFont = new Font(baseFont, 8f, Font.BOLD);
            Font regularFont = new Font(baseFont, 8f);
            // With no sheets, only the no-data table is added; the loop below then runs zero
            // times, so the report still has content.
            if (!m_processedJobResultsHolder.UniqueOptimizedSheets.Any())
            {
                document.Add(m_noDatTableBuilder.Build());
            }

            // The loop runs over a ToList snapshot, but the last-sheet check below reads the live
            // collection each time.
            foreach (IUniqueOptimizedSheet uniqueOptimizedSheet in m_processedJobResultsHolder.UniqueOptimizedSheets.ToList())
            {
                document.Add(BuildSheetTable(regularFont, boldFont, headerFont, uniqueOptimizedSheet));
                // The layout is drawn right after the table is added and before any NewPage, so
                // the table and the drawing end up on the same page.
                AssignJobAndSheet(writer, document, uniqueOptimizedSheet);
                // A page break is added only between sheets, not after the last one, so no blank
                // page follows. With three sheets, two breaks are added.
                if (uniqueOptimizedSheet != m_processedJobResultsHolder.UniqueOptimizedSheets.Last())
                    document.NewPage();
            }
        }

        /// <summary>
        /// Reserves 230 units on the left (10 on the right) for the table in left-to-right text;
        /// RTL swaps these so the table side gets the wide gap. The drawing area also sits 60 below
        /// the top margin and 10 above the bottom margin.
        /// </summary>
        private void AssignJobAndSheet(PdfWriter writer, Document document, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            float left = Settings.Margin.Left + 230f;
            float top = Settings.Margin.Top + 60f;
            float right = Settings.Margin.Right + 10f;
            float bottom = Settings.Margin.Bottom + 10f;
            if (m_rightToLeftText.RunDirection == PdfWriter.RUN_DIRECTION_RTL)
            {
                left = Settings.Margin.Left + 10f;
                right = Settings.Margin.Right + 230f;
            }

            // The scale is the smaller of the two ratios, so the sheet keeps its aspect ratio and
            // fits both ways. For example, an area of 500 by 300 for a sheet 2500 wide and 1220
            // high gives 0.2 across and about 0.246 down, so 0.2 is used.
            float availableRenderHeight = Settings.PageSize.Size.Height - top - bottom;
            float availableRenderWidth = Settings.PageSize.Size.Width - left - right;
            double verticalScale = availableRenderHeight / uniqueOptimizedSheet.Position.Height;
            double horizontalScale = availableRenderWidth / uniqueOptimizedSheet.Position.Width;
            double scale = Math.Min(verticalScale, horizontalScale);
            // The writer's run direction is set before drawing so that text drawn on the direct
            // content follows the report's direction.
            writer.RunDirection = m_rightToLeftText.RunDirection;
            PdfContentByte contentByte = writer.DirectContent;
            // The renderer is tied to this sheet's offsets, scale and size, so a new one is built
            // for every sheet rather than reused.
            PdfBaseRenderer renderer = new PdfBaseRenderer(contentByte,
                top,
                left,
                scale,
                Settings.PageSize.Size.Height,
                uniqueOptimizedSheet.Size.Length,
                uniqueOptimizedSheet.Size.Width,
                m_normalizeRect,
                m_baseFontFactory);
            // A fresh OptimizationRender wraps the sheet-specific renderer; the field keeps it
            // after Draw returns.
            m_optimizationRender = new LorlaLia.OptimizationRender.OptimizationRender(
                renderer,
                m_convertMeasurementToText,
                m_sheetPanelsFactory,
                m_renderRectFactory,
                m_panelLabelTextDeterminer,
                m_lorlaLiaEnvironment,
                m_optimizationRenderSettings);

            // Panels are labelled with their Name through the selector passed as the last
            // argument.
            m_optimizationRender.Draw(
                uniqueOptimizedSheet,
                m_optimizationRenderSettingsGeneral,
                m_edgingDashPatterns,
                panel => panel.Name);

            // startX and startY are replaced by the out values of DrawEdgingKey before they are
            // used.
            BaseFont baseFont = BaseFont.CreateFont("", "", BaseFont.EMBEDDED);
            float startY = 0f;
            float startX = 0f;
            // The order of these steps matters: the edging key reports where it finished through
            // startY and startX, material info is placed from there, and AddMaterialInfo returns a
            // new startY that positions the occurrences header above it.
            EdgingKeyRenderer edgingKeyRenderer = new EdgingKeyRenderer(m_rightToLeftText, m_edgingDashPatterns, Footer, m_processedJobResultsHolder, m_phraseFactory);
            edgingKeyRenderer.DrawEdgingKey(contentByte, baseFont, document, out startY, out startX);
            AddMaterialInfo(document, startY, startX, contentByte, baseFont, uniqueOptimizedSheet, out startY);
            AddOptimizationReportHeader(contentByte, baseFont, startY, startX, uniqueOptimizedSheet);
        }

        /// <summary>
        /// Draws the grain-direction image and label with a 200-wide 0.5 rule above them, all
        /// offset upward by the footer height. It returns y as startY plus 25, so a startY of 100
        /// comes back as 125 for the next block.
        /// </summary>
        private void AddMaterialInfo(Document document, float startY, float startX, PdfContentByte pdfContentByte, BaseFont baseFont, IUniqueOptimizedSheet uniqueOptimizedSheet, out float y)
        {
            // The image is chosen by whether the material has grain, and both choices are built
            // from the application path.
            Uri imageUri = uniqueOptimizedSheet.Material.HasGrain
                ? new Uri(string.Concat(m_lorlaLiaEnvironment.ApplicationPath, ""))
                : new Uri(string.Concat(m_lorlaLiaEnvironment.ApplicationPath, ""));
            Image image = Image.GetInstance(imageUri);
            // The image is scaled to fit within 16 by 16 and placed 5 to the right of startX; the
            // label text starts at startX plus 25 so it sits just to the right of the image.
            image.ScaleToFit(16f, 16f);
            image.SetAbsolutePosition(startX + 5f, 2f + startY + Footer.Height);
            document.Add(image);

            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(baseFont, 9f);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.GrainDirection, startX + 25f, 6f + startY + Footer.Height, 0f);
            pdfContentByte.EndText();
            pdfContentByte.SetLineWidth(0.5f);
            pdfContentByte.MoveTo(startX, 22f + startY + Footer.Height);
            pdfContentByte.LineTo(startX + 200f, 22f + startY + Footer.Height);
            pdfContentByte.Stroke();
            startY += 25f;
            y = startY;
        }

        /// <summary>
        /// Draws the localized occurrences heading in 12 pt at 20 above startY (plus footer
        /// height), with a 200-wide rule at 15 above. It then draws the count in 10 pt below the
        /// heading.
        /// </summary>
        private void AddOptimizationReportHeader(PdfContentByte pdfContentByte, BaseFont baseFont, float startY, float startX, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(baseFont, 12f);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.Occurances, startX + 5f, 20f + startY + Footer.Height, 0f);
            pdfContentByte.EndText();
            pdfContentByte.SetLineWidth(1f);
            pdfContentByte.MoveTo(startX, 15f + startY + Footer.Height);
            pdfContentByte.LineTo(startX + 200f, 15f + startY + Footer.Height);
            pdfContentByte.Stroke();
            // Lowering startY by 15 puts the count line at 5 above the original startY. For
            // example, with startY 100 and footer height 0, the heading sits at 120, the rule at
            // 115 and the count at 105.
            startY -= 15f;
            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(baseFont, 10f);
            // The count text is the localized x resource followed directly by the sheet's
            // Occurances value, with no separator.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, string.Concat(Resources.x, uniqueOptimizedSheet.Occurances.ToString()), startX + 5f, 20f + startY + Footer.Height, 0f);
            pdfContentByte.EndText();
        }
    }
}
