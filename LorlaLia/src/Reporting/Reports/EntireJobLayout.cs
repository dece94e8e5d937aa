/*
 * Lays out one PDF page per optimized sheet, each a two-column frame: a narrow side bar with the
 * sheet material, sheet size, piece list, edging legend and grain icon, and a wide panel with job,
 * client and waste figures. buildReport drives the flow: it totals the job cut length, then for
 * each sheet draws the layout straight onto the page through the renderer, builds the side bar and
 * header tables, adds them and starts a new page. The legend and grain icon are drawn at absolute
 * positions on the same content layer while the side bar is being built, so they must be drawn
 * before the page is closed. When the optimizer has no results, a single notice table replaces all
 * sheet pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLiaCommon.Measurements;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using Optimize;
using LorlaLia.Reporting.Reports;
using LorlaLia.Rendering;
using LorlaLia.Properties;

namespace LorlaLia.Reporting.Reports
{
    public class EntireJobLayout : ReportBase
    {
        private IJob m_Job;
        private List<OptimizedSheet> m_OptimizedSheets;
        private IOptimizeController m_OptimizeController;
        /// <summary>
        /// Sum of CutLength over every optimized sheet, filled in by buildReport before any page is
        /// built, so each page header can show the job total beside the sheet's own length.
        /// </summary>
        private double m_JobSheetCutLength;

        /// <summary>
        /// Font.UNDEFINED leaves the font family to iTextSharp's default; only size and weight are
        /// set here, 8 point for header text and 16 point bold for titles.
        /// </summary>
        private Font m_HeaderTextFont = new Font(Font.UNDEFINED, 8);
        private Font m_BoldHeaderTextFont = new Font(Font.UNDEFINED, 8, Font.BOLD);
        private Font m_TitleTextFont = new Font(Font.UNDEFINED, 16, Font.BOLD);

        /// <summary>
        /// Fixes the page to A4 with 40-point margins on every side and keeps the job, sheets and
        /// controller for buildReport. The sheet list supplies the pages and the cut-length total,
        /// while the controller supplies the result count and the job-wide wastage.
        /// </summary>
        public EntireJobLayout(IJob job,
            List<OptimizedSheet> optimizedSheets,
            IOptimizeController optimizeController)
        {
            PageSize = PageSize.A4;
            MarginBottom = 40;
            MarginTop = 40;
            MarginLeft = 40;
            MarginRight = 40;

            m_Job = job;
            m_OptimizedSheets = optimizedSheets;
            m_OptimizeController = optimizeController;

            StartOnNewPage = true;
        }

        internal override void buildReport(Document document, PdfWriter writer)
        {
            // The empty check is made on the controller's results; with none, only the no-data
            // notice from the private BuildFooter is added and no sheet page is produced.
            if (m_OptimizeController.OptimizerResults.Count <= 0)
            {
                PdfPTable noDataTable = this.BuildFooter();

                document.Add(noDataTable);
            }
            else
            {
                // Space for the drawing is what is left after reserving a caption band and a
                // further 100 points. For A4 at 595 x 842 points: captionHeight = 168.4,
                // captionWidth = 148.75, viewableAreaLength = 842 - 168.4 - 100 = 573.6 and
                // viewableAreaWidth = 595 - 148.75 - 100 = 346.25. captionWidth is the same
                // quarter of the page width that BuildSideBarTable gives to its side-bar column.
                double captionHeight = document.PageSize.Height * .2;
                double captionWidth = document.PageSize.Width * .25;
                double viewableAreaLength = document.PageSize.Height - captionHeight - 100;
                double viewableAreaWidth = document.PageSize.Width - captionWidth - 100;
                
                // Must finish before the page loop, because BuildHeader prints m_JobSheetCutLength
                // on every page, including the first.
                foreach (OptimizedSheet os in m_OptimizedSheets)
                {
                    m_JobSheetCutLength += os.CutLength;
                }

                int sheetIndex = 1;

                // Each sheet gets its own renderer, scale and page; sheetIndex counts from 1 for
                // the layout label in the header.
                foreach (OptimizedSheet os in m_OptimizedSheets)
                {
                    double lengthRatio = viewableAreaLength / os.Position.Height;
                    double widthRatio = viewableAreaWidth / os.Position.Width;

                    // Taking the smaller ratio makes the whole sheet fit both ways while keeping
                    // its proportions. Example with the A4 figures above and a 2440 x 1220 sheet:
                    // 573.6 / 2440 ≈ 0.235 and 346.25 / 1220 ≈ 0.284, so 0.235 is used and the
                    // length sets the scale.
                    double ratio = Math.Min(lengthRatio, widthRatio);

                    PdfElementRenderer pdfElementRenderer = new PdfElementRenderer(writer.DirectContent,
                        captionHeight + 40, captionWidth + 40, ratio,
                        writer.DirectContent.PdfDocument.PageSize.Height,
                        writer.DirectContent.PdfDocument.PageSize.Width,
                        os.Position.Height, os.Position.Width);

                    pdfElementRenderer.Orientation = RenderOrientation.Vertical;

                    OptimizationRenderer optimizationRenderer = new OptimizationRenderer(pdfElementRenderer);

                    // Uses the material's ShortName when it is not empty and falls back to its
                    // full Name, so the header and side bar always show some material label.
                    string sheetMatertialShortName = SheetMaterials.Current[os.LinkedInputSheet.ExternalSheetID].ShortName != ""
                        ? SheetMaterials.Current[os.LinkedInputSheet.ExternalSheetID].ShortName
                        : SheetMaterials.Current[os.LinkedInputSheet.ExternalSheetID].Name;

                    // Draws the sheet and its pieces on the current page's direct content. It has
                    // to come before document.Add and NewPage so that the drawing, the side bar
                    // and the header share one page. It also runs before BuildItemList reads the
                    // renderer's piece symbols and edging dash patterns.
                    optimizationRenderer.DrawSheetWithPieces(os, m_Job);

                    // Building this table also draws the edging legend and grain icon at absolute
                    // positions, as a side effect of BuildItemList.
                    document.Add(BuildSideBarTable(sheetIndex, os, m_OptimizedSheets.Count, sheetMatertialShortName, writer.DirectContent, document, optimizationRenderer));

                    sheetIndex++;

                    // Closes the finished sheet page so the next sheet's drawing starts on a fresh
                    // one; the last sheet also triggers this call.
                    document.NewPage();
                }
            }
        }

        /// <summary>
        /// Returns no table; each sheet page gets its header from the private BuildHeader inside
        /// BuildSideBarTable instead.
        /// </summary>
        internal override PdfPTable buildHeader(Document document, PdfWriter writer)
        {
            return null;
        }

        /// <summary>
        /// Wraps a single boxed, centred, bold "generated using" line in a borderless outer table
        /// as wide as the space between the page margins.
        /// </summary>
        internal override PdfPTable buildFooter(Document document, PdfWriter writer)
        {
            PdfPTable t = new PdfPTable(1);

            PdfPCell c1 = new PdfPCell(new Phrase(Resources.GeneratedUsingLorlaLia, m_BoldHeaderTextFont));
            c1.Colspan = 3;
            c1.HorizontalAlignment = Element.ALIGN_CENTER;
            c1.BorderWidthLeft = 0.5f;
            c1.BorderWidthRight = 0.5f;
            c1.BorderWidthTop = 0.5f;
            c1.BorderWidthBottom = 0.5f;
            c1.PaddingTop = 0;
            c1.NoWrap = true;
            t.AddCell(c1);

            PdfPTable tableWithBoxes = new PdfPTable(1);
            // TotalWidth is the page width minus both margins, so for A4 with 40-point margins it
            // is 595 - 80 = 515 points.
            tableWithBoxes.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            tableWithBoxes.HeaderRows = 0;
            tableWithBoxes.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

            PdfPCell pdfPCell = new PdfPCell(t);
            pdfPCell.Border = 0;
            tableWithBoxes.AddCell(pdfPCell);

            return tableWithBoxes;
        }

        /// <summary>
        /// Returns the piece table for the side bar and, as a side effect, draws the edging legend
        /// and grain-direction icon directly on cb and the document. It stacks them upward from
        /// FooterHeight + 45, using x as the running vertical offset.
        /// </summary>
        public PdfPTable BuildItemList(PdfContentByte cb, OptimizedSheet Sheet, OptimizationRenderer optimizationRenderer, Document document)
        {
            int ColumnCount = 4;

            int x = 15;

            PdfPTable t = new PdfPTable(ColumnCount);

            float[] widthsColumnsTable = new float[] { 25f, 25f, 25f, 25f };
            t.SetWidths(widthsColumnsTable);
            t.WidthPercentage = 100;
            // One header row: Symbol, Length, Width and Qty, which iTextSharp repeats if the table
            // breaks across pages.
            t.HeaderRows = 1;

            t.DefaultCell.PaddingBottom = 5;
            t.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            t.DefaultCell.BorderWidth = 0;
            t.DefaultCell.PaddingTop = 0;

            t.DefaultCell.BorderWidthBottom = 0.5f;

            t.DefaultCell.PaddingLeft = 0;
            t.DefaultCell.PaddingRight = 0;
            t.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0);
            t.DefaultCell.NoWrap = true;

            PdfPCell zeroCellWithoutBorder = new PdfPCell(new Phrase(Strings.Null));
            zeroCellWithoutBorder.Border = 0;

            t.AddCell(new Phrase(Resources.Symbol, m_HeaderTextFont));
            t.AddCell(new Phrase(Resources.Length, m_HeaderTextFont));
            t.AddCell(new Phrase(Resources.Width, m_HeaderTextFont));
            t.AddCell(new Phrase(Resources.Qty, m_HeaderTextFont));

            // One row per distinct piece size on this sheet. The symbol comes from the renderer,
            // so it matches the drawing, and the piece's Height is shown under the Length heading.
            foreach (var unqiueDimensionPiece in Sheet.UniqueDimensionPieces)
            {
                t.AddCell(new Phrase(optimizationRenderer.GetUniqueDimensionPieceSymbol(unqiueDimensionPiece), m_HeaderTextFont));
                t.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(unqiueDimensionPiece.Height), m_HeaderTextFont));
                t.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(unqiueDimensionPiece.Width), m_HeaderTextFont));
                t.AddCell(new Phrase(unqiueDimensionPiece.Quantity.ToString(), m_HeaderTextFont));
            }

            x = 15;

            // The font for the absolutely placed legend text uses CP1252 encoding and is not
            // embedded in the PDF.
            var baseFont = BaseFont.CreateFont(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\arial.ttf", BaseFont.CP1252, false);
            cb.SetColorFill(new iTextSharp.text.Color(0, 0, 0, 255));

            // One legend row per edging dash pattern the renderer used, keyed by edging material
            // UID. With no patterns, no legend or title is drawn and the grain icon sits lower.
            if (optimizationRenderer.EdgingDashPatterns.Count > 0)
            {
                foreach (var dashPattern in optimizationRenderer.EdgingDashPatterns)
                {
                    var d = dashPattern.Value.Dashes.ToArray();
                    // Dash lengths are scaled by 0.3 to suit the legend, so a dash of 10 units
                    // becomes 3 points.
                    float[] fd = Array.ConvertAll(d, (c) => (float)(c * 0.3));

                    var edgingMaterial = EdgingMaterials.Current.GetMaterialByUID(dashPattern.Key);

                    cb.SetFontAndSize(baseFont, 8);

                    cb.BeginText();
                    cb.ShowTextAligned(Element.ALIGN_LEFT, @edgingMaterial.Name, 55, 35 + x + FooterHeight, 0);
                    cb.EndText();

                    double edgingWidth = edgingMaterial.Width;

                    cb.SetLineWidth(0.75f);
                    cb.SetLineDash(fd, 0);
                    cb.SetColorStroke(iTextSharp.text.Color.BLACK);
                    cb.MoveTo(45, 30 + x + FooterHeight);
                    cb.LineTo(160, 30 + x + FooterHeight);
                    cb.Stroke();
                    // Resets to a solid line so the dash pattern does not carry over into the
                    // title rule or later strokes.
                    cb.SetLineDash(0);
                    cb.SetColorStroke(iTextSharp.text.Color.BLACK);

                    x = x + 15;
                }

                // After the rows x points just above the last one, so the title and its rule sit
                // on top of the entries. With two edgings x = 45, putting the title at 80 +
                // FooterHeight and the rule at 90 + FooterHeight.
                cb.BeginText();
                cb.SetFontAndSize(baseFont, 8);
                cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.EdgingLegend, 80, 35 + x + FooterHeight, 0);
                cb.EndText();

                cb.SetLineWidth(0.75f);
                cb.MoveTo(40, 35 + x + 10 + FooterHeight);
                cb.LineTo(168, 35 + x + 10 + FooterHeight);
                cb.Stroke();

                // Leaves 20 points between the legend rule and the grain icon drawn next.
                x = x + 20;
            }

            var executingLocation = Assembly.GetExecutingAssembly().Location;
            var binDiretory = executingLocation.Substring(0, executingLocation.LastIndexOf("\\"));

            // The executable's folder is its path up to the last backslash, and the icon is picked
            // from its Resources folder depending on whether the sheet has grain.
            Uri uri = (Sheet.HasGrain)
                ? new Uri(binDiretory + "\\Resources\\HasGrain.png")
                : new Uri(binDiretory + "\\Resources\\NoGrain.png");

            iTextSharp.text.Image grainImage = iTextSharp.text.Image.GetInstance(uri);

            // ScaleToFit keeps the image's proportions within a 48 x 48 point box. It is placed 30
            // + x + FooterHeight up, and its label and rule 60 and 70 points higher.
            grainImage.ScaleToFit(48f, 48f);
            grainImage.SetAbsolutePosition(80, 30 + x + FooterHeight);

            document.Add(grainImage);

            cb.BeginText();
            cb.SetFontAndSize(baseFont, 8);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.GrainDirection, 80, 90 + x + FooterHeight, 0);
            cb.EndText();

            cb.SetLineWidth(0.75f);
            cb.MoveTo(40, 90 + x + 10 + FooterHeight);
            cb.LineTo(168, 90 + x + 10 + FooterHeight);
            cb.Stroke();

            // Only the piece table is returned; the legend and icon are already on the page.
            return t;
        }

        /// <summary>
        /// One centred column stacks the sheet material label and name, the sheet size (Height x
        /// Width in display units), a spacer row and the input item list.
        /// </summary>
        public PdfPTable BuildSideBar(string SheetMaterialName, OptimizedSheet sheet, PdfContentByte cb, OptimizationRenderer optimizationRenderer, Document document)
        {
            int ColumnCount = 1;

            PdfPTable mainTable = new PdfPTable(ColumnCount);

            float[] widthsColumnsTable = new float[] { 100f };
            mainTable.SetWidths(widthsColumnsTable);
            mainTable.WidthPercentage = 100;
            mainTable.HeaderRows = 0;

            mainTable.DefaultCell.Padding = 0;
            mainTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            mainTable.DefaultCell.BorderWidth = 0;
            mainTable.DefaultCell.BorderWidthBottom = 0;
            mainTable.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0);
            mainTable.DefaultCell.NoWrap = true;

            PdfPCell zeroCellWithoutBorder = new PdfPCell(new Phrase(Strings.Null));
            zeroCellWithoutBorder.Border = 0;

            // Building the item list here is what draws the legend and grain icon, so this call
            // places them on the current page even though the cell is added last.
            PdfPCell pdfPItemListCell = new PdfPCell(BuildItemList(cb, sheet, optimizationRenderer, document));
            pdfPItemListCell.Border = 0;
            pdfPItemListCell.PaddingTop = 10;

            PdfPCell sheetMaterialsCell = new PdfPCell(new Phrase(Resources.SheetMaterial, m_BoldHeaderTextFont));
            sheetMaterialsCell.PaddingTop = 5;
            sheetMaterialsCell.Border = 0;  
            sheetMaterialsCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            sheetMaterialsCell.NoWrap = true;

            mainTable.AddCell(sheetMaterialsCell);
            mainTable.AddCell(new Phrase(SheetMaterialName, m_BoldHeaderTextFont));

            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.SheetSize + " " + UnitMeasure.ConvertBaseMeasureToString(sheet.Position.Height) + " x " + UnitMeasure.ConvertBaseMeasureToString(sheet.Position.Width), m_BoldHeaderTextFont));

            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.InputItemList, m_BoldHeaderTextFont));
            mainTable.AddCell(pdfPItemListCell);

            return mainTable;
        }

        /// <summary>
        /// Builds the page frame as a two-column table: 25% for the bordered side bar on the left
        /// and 75% for the bordered job header on the right. Despite the name, the header goes into
        /// the right-hand column.
        /// </summary>
        private PdfPTable BuildSideBarTable(int sheetIndex, OptimizedSheet sheet, int sheetCount, string sheetMaterialName, PdfContentByte cb, 
            Document document, OptimizationRenderer optimizationRenderer)
        {
            int ColumnCount = 1;
            PdfPTable mainTable = new PdfPTable(ColumnCount);

            float[] widthsColumnsTable = new float[] { 100f };
            mainTable.SetWidths(widthsColumnsTable);
            mainTable.WidthPercentage = 100;
            mainTable.HeaderRows = 0;

            mainTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            mainTable.DefaultCell.BorderWidth = 0;
            mainTable.DefaultCell.BorderWidthBottom = 0;
            mainTable.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0);

            PdfPCell contentCell = new PdfPCell(BuildSideBar(sheetMaterialName, sheet, cb, optimizationRenderer, document));
            contentCell.Colspan = 1;
            contentCell.Border = 0;

            mainTable.AddCell(contentCell);

            int colCount = 2;

            PdfPTable headerTable = new PdfPTable(colCount);

            float[] widths = new float[] { 25f, 75f };
            headerTable.SetWidths(widths);
            headerTable.WidthPercentage = 100f;
            headerTable.HeaderRows = 0;
            
            headerTable.DefaultCell.Padding = 0;
            headerTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            headerTable.DefaultCell.VerticalAlignment = Element.ALIGN_BOTTOM;

            headerTable.DefaultCell.BorderWidth = 0;
            headerTable.DefaultCell.BorderWidthBottom = 0;
            headerTable.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0);

            PdfPCell headerCell = new PdfPCell(new Phrase(""));
            headerCell.Border = 0;
            headerCell.BorderWidth = 0;

            // Colspan 0 lets the cell take the table's default span, and it fills the right-hand
            // column.
            PdfPCell jobLayoutCell = new PdfPCell(BuildHeader(sheetIndex, sheet, sheetCount, sheetMaterialName));
            jobLayoutCell.BorderWidth = 1;
            jobLayoutCell.Colspan = 0;
            jobLayoutCell.PaddingTop = 10;
            jobLayoutCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

            PdfPCell borderSheet = new PdfPCell(mainTable);
            borderSheet.BorderWidth = 1;
            borderSheet.Colspan = 1;
            // Fixing the side-bar cell height to the printable height minus FooterHeight stretches
            // the frame down to just above the footer. On A4 with 40-point margins that is 762 -
            // FooterHeight points.
            borderSheet.FixedHeight = document.PageSize.Height - document.TopMargin - document.BottomMargin - FooterHeight;

            // The order of these two AddCell calls sets the columns: the side bar goes left (25%)
            // and the header right (75%).
            headerTable.AddCell(borderSheet);
            headerTable.AddCell(jobLayoutCell); 

            return headerTable;
        }

        /// <summary>
        /// Despite its name, builds the no-data page: a large Job Layout title, an empty spacer
        /// cell and the no-data message, in one full-width column.
        /// </summary>
        private PdfPTable BuildFooter()
        {
            int ColumnCount = 1;

            PdfPTable mainTable = new PdfPTable(ColumnCount);

            float[] widthsColumnsTable = new float[] { 100f };
            mainTable.SetWidths(widthsColumnsTable);
            mainTable.WidthPercentage = 100;
            mainTable.HeaderRows = 0;

            mainTable.DefaultCell.Padding = 0;
            mainTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            mainTable.DefaultCell.VerticalAlignment = Element.ALIGN_BOTTOM;

            mainTable.DefaultCell.BorderWidth = 0;
            mainTable.DefaultCell.BorderWidthBottom = 0;
            mainTable.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0);
            mainTable.DefaultCell.NoWrap = true;

            PdfPCell zeroCellWithoutBorder = new PdfPCell(new Phrase("", m_HeaderTextFont));
            zeroCellWithoutBorder.Border = 0;
            zeroCellWithoutBorder.BorderWidth = 0;

            PdfPCell c1 = new PdfPCell(new Phrase(Resources.JobLayout, m_TitleTextFont));
            c1.Border = 0;
            c1.Colspan = 7;
            c1.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            c1.NoWrap = true;

            mainTable.AddCell(c1);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.NoDataToDisplay));

            return mainTable;
        }

        /// <summary>
        /// Builds the header grid. Cells fill left to right in seven columns, so columns 1, 3, 5
        /// and 7 are narrow spacers. Column 2 holds client and job details, column 4 the sheet
        /// figures and column 6 the layout and job totals. Adding or removing one cell shifts every
        /// later value into the wrong column.
        /// </summary>
        private PdfPTable BuildHeader(int sheetIndex, OptimizedSheet sheet, int sheetCount, string sheetMaterialName)
        {
            int ColumnCount = 7;

            PdfPTable mainTable = new PdfPTable(ColumnCount);

            // The widths add up to 100, so the percentages are exact: four 5% gutters around two
            // 26% columns and one 28% column.
            float[] widthsColumnsTable = new float[] { 5f, 26f, 5f, 26f, 5f, 28f, 5f };
            mainTable.SetWidths(widthsColumnsTable);
            mainTable.WidthPercentage = 100f;
            mainTable.HeaderRows = 0;
            
            mainTable.DefaultCell.Padding = 0;
            mainTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            mainTable.DefaultCell.BorderWidth = 0;
            mainTable.DefaultCell.BorderWidthBottom = 0;
            mainTable.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0);
            mainTable.DefaultCell.NoWrap = true;

            PdfPCell zeroCellWithoutBorder = new PdfPCell(new Phrase(Strings.Null));
            zeroCellWithoutBorder.Border = 0;

            PdfPCell border = new PdfPCell(new Phrase(Strings.Null));
            border.Border = 1;

            border.BorderWidth = 1;
            border.NoWrap = true;

            String jobCodeFormatted = "";

            // The job code is added to the title only when it is not empty.
            if (m_Job.JobCode != "")
            {
                jobCodeFormatted = " (" + m_Job.JobCode + ")";
            }

            PdfPCell c1 = new PdfPCell(new Phrase(Resources.JobLayout + jobCodeFormatted, m_TitleTextFont));
            c1.Border = 0;
            c1.Colspan = ColumnCount;
            c1.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            c1.NoWrap = true;
            
            mainTable.AddCell(c1);

            // The title spans the first row; these eight empty cells fill the blank second row and
            // the first cell of the third.
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(zeroCellWithoutBorder); mainTable.AddCell(zeroCellWithoutBorder); mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder); mainTable.AddCell(zeroCellWithoutBorder); mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);
        
            // Row three starts here: client name in column 2, then the layout label in column 6,
            // built from sheetIndex and the material name passed in.
            mainTable.AddCell(new Phrase(Resources.ClientName + " " + m_Job.ClientName, m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.Layout + " " + sheetIndex + " (" + sheetMaterialName + ")", m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(new Phrase(Resources.JobReference + " " + m_Job.JobReference, m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.Occurances + " " + sheet.Occurances, m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.DateRequired + " " + m_Job.JobDateRequired.ToShortDateString(), m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.TotalSheets + " " + sheetCount, m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.PhoneNumber + " " + m_Job.ClientPhone, m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(new Phrase(Resources.SheetPieces + " " + sheet.Pieces.Count(), m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.JobPieces + " " + m_Job.Pieces.Count(), m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.FaxNumber + " " + m_Job.ClientFax, m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            // Wastage is the unused fraction times 100, rounded to two decimals, so 0.187654
            // prints as 18.77%. The sheet figure comes from the sheet, the job figure from the
            // controller.
            mainTable.AddCell(new Phrase(Resources.LayoutWasteage + " " + Math.Round(sheet.UtilizationUnused * 100, 2) + "%", m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.JobWastage + " " + Math.Round(m_OptimizeController.UtilizationUnused * 100, 2) + "%", m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(zeroCellWithoutBorder);
            mainTable.AddCell(new Phrase(Resources.CellNo + " " + m_Job.ClientCell,  m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);

            mainTable.AddCell(new Phrase(Resources.SheetCutLength + " " + UnitMeasure.ConvertBaseMeasureToString(sheet.CutLength), m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);
            // Uses the total built up in buildReport, not this sheet's length.
            mainTable.AddCell(new Phrase(Resources.JobCutLength + " " + UnitMeasure.ConvertBaseMeasureToString(m_JobSheetCutLength), m_HeaderTextFont));
            mainTable.AddCell(zeroCellWithoutBorder);

            // Seven cells fill the closing row exactly, so the grid ends without a partial row.
            mainTable.AddCell(border); mainTable.AddCell(border); mainTable.AddCell(border);
            mainTable.AddCell(border); mainTable.AddCell(border); mainTable.AddCell(border);
            mainTable.AddCell(border);

            return mainTable;
        }
    }
}
