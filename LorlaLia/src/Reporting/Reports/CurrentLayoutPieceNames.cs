/*
 * Lays out one page from one optimised sheet: FormatDocuments totals the cut length of every
 * sheet, scales and draws the chosen sheet onto the writer's direct content, then adds a single
 * table built by BuildSecondPage. That table nests BuildSideBar (material, size and BuildItemList)
 * in a left column and BuildSheetWithDetails in a right column. BuildItemList also draws the
 * edging legend and grain image straight onto the content byte while the table is being built, so
 * those appear at absolute positions rather than in the table flow. The summed cut length lives in
 * a field that must be filled before BuildSheetWithDetails reads it, which the order inside
 * FormatDocuments guarantees.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using LorlaLiaCommon.Measurements;

using LorlaLiaDL;
using LorlaLiaDL.Interfaces;

using Optimize;

using LorlaLia.Rendering;
using LorlaLia.Rendering.PDF;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

using LorlaLia.Properties;

using System.Reflection;

#endregion

namespace LorlaLia.Reporting.Reports
{
    /// <summary>
    /// Overrides the report base's hooks: all page content comes from FormatDocuments, the top
    /// section is empty, and the bottom section is a single captioned strip; the remaining builders
    /// return nested PdfPTables that FormatDocuments adds in one go.
    /// </summary>
    public class CurrentLayoutPieceNames : ReportBase
    {
        private readonly IJob m_Job;
        /// <summary>
        /// The one sheet that is drawn and described; BuildItemList reads this field for the grain
        /// image as well as its own parameter, and the only shown caller passes this same object to
        /// both.
        /// </summary>
        private readonly OptimizedSheet m_OptimizedSheet;
        private readonly IOptimizeController m_OptimizeController;
        /// <summary>
        /// Only ever added to, in FormatDocuments, and read by BuildSheetWithDetails as the job cut
        /// length, so it holds the sum over every FormatDocuments call made on this instance.
        /// </summary>
        private double m_TotalCutLength;
        /// <summary>
        /// Used only to total the cut length of every sheet in the job; the drawing uses
        /// m_OptimizedSheet alone.
        /// </summary>
        private List<OptimizedSheet> m_OptimizedSheets;

        /// <summary>
        /// Shared fonts for the builders: 8 point for list rows, 8 point bold for details captions,
        /// 16 point bold for page headings.
        /// </summary>
        Font fntItemList = new Font(Font.UNDEFINED, 8);
        Font fntJobDetailsText = new Font(Font.UNDEFINED, 8, Font.BOLD);
        Font fntTopRowRows = new Font(Font.UNDEFINED, 16, Font.BOLD);

        #region Constructors
       
        /// <summary>
        /// Constructor - takes optimized job
        /// </summary>
        /// <param name="job">Job object</param>
        /// <param name="optimizedSheet">OptimizedSheet</param>
        /// <param name="optimizeController">Optimize controller holding the results</param>
        /// <param name="optimizedSheets">All optimized sheets of the job</param>
        public CurrentLayoutPieceNames(IJob job, OptimizedSheet optimizedSheet, IOptimizeController optimizeController, List<OptimizedSheet> optimizedSheets)
            : base()
        {
            // A4 with 40 point margins; BuildSecondPage reads these margins back from the document
            // to fix the height of the page-high cell.
            PageSize = PageSize.A4;
            MarginBottom = 40;
            MarginTop = 40;
            MarginLeft = 40;
            MarginRight = 40;

            m_Job = job;
            m_OptimizedSheet = optimizedSheet;
            m_OptimizeController = optimizeController;      
            m_OptimizedSheets = optimizedSheets;

            StartOnNewPage = true;
        }
        #endregion

        #region Report Creation Overide Code
        /// <summary>
        /// Overriden from the base for the current layout
        /// </summary>
        /// <param name="document"></param>
        internal override void FormatDocuments(Document document, PdfWriter writer)
        {
            //Get the total the length of the cut...
            int intOptResults = m_OptimizeController.OptimizerResults.Count;

            // The controller's result count, not the sheet list, picks the branch; with no results
            // only the title page is added and neither sheet field is read, so they are not needed
            // in that case.
            if (intOptResults > 0)
            {
                // Must run before BuildSecondPage, because BuildSheetWithDetails prints
                // m_TotalCutLength as the job cut length.
                foreach (OptimizedSheet optSheet in m_OptimizedSheets)
                {
                    m_TotalCutLength += optSheet.CutLength;
                }

                //Calc the available inner height and widths
                double dbleTopMargin = document.PageSize.Height * 0.2;
                // The drawing area keeps 20% of the page height above and 25% of the width at the
                // side, less another 100 points each. On A4 (595 x 842 points) that gives 842 -
                // 168.4 - 100 = 573.6 high and 595 - 148.75 - 100 = 346.25 wide.
                double dbleLeftRightMargin = document.PageSize.Width * 0.25;
                double dbleAvailableHeight = document.PageSize.Height - dbleTopMargin - 100;
                double dbleAvailableWidth = document.PageSize.Width - dbleLeftRightMargin - 100;
                // Passed as cutType, so the details always read "Layout 1".
                int intMaterialFlipMethod = 1;

                // Scale factors map sheet units to points; continuing the A4 example, a sheet 2440
                // high and 1220 wide gives 573.6 / 2440 ≈ 0.235 and 346.25 / 1220 ≈ 0.284.
                double dblScaleHeight = dbleAvailableHeight / m_OptimizedSheet.Position.Height;
                double dblScaleWidth = dbleAvailableWidth / m_OptimizedSheet.Position.Width;

                // Taking the smaller factor keeps the whole sheet inside both limits with its
                // aspect ratio intact; in the example the height wins and 0.235 is used.
                double dblScale = Math.Min(dblScaleHeight, dblScaleWidth);

                //Render the sheet
                PdfElementRenderer renderer = new PdfElementRenderer(
                    writer.DirectContent,
                    dbleTopMargin + 40,
                    dbleLeftRightMargin + 40,
                    dblScale,
                    writer.DirectContent.PdfDocument.PageSize.Height,
                    writer.DirectContent.PdfDocument.PageSize.Width,
                    m_OptimizedSheet.Position.Height,
                    m_OptimizedSheet.Position.Width);

                renderer.Orientation = RenderOrientation.Vertical;

                OptimizationRenderer optimizationRenderer = new OptimizationRenderer(renderer);

                // Uses the material's short name when it is not empty, otherwise its full name,
                // looked up by the linked input sheet's external ID; the result appears in the
                // side bar and in the layout line of the details.
                string strMaterial = SheetMaterials.Current[m_OptimizedSheet.LinkedInputSheet.ExternalSheetID].ShortName != "" ? SheetMaterials.Current[m_OptimizedSheet.LinkedInputSheet.ExternalSheetID].ShortName : SheetMaterials.Current[m_OptimizedSheet.LinkedInputSheet.ExternalSheetID].Name;

                // The renderer was built on writer.DirectContent, so the sheet goes onto the
                // page's content layer rather than into the table added next; it runs before
                // BuildSecondPage, which reads the renderer's edging dash patterns and piece
                // symbols.
                optimizationRenderer.DrawSheetWithPieces(m_OptimizedSheet, m_Job);

                // Besides returning the table, this call draws the edging legend and grain image
                // onto the same content byte while the side bar is built; the sheet index of 1
                // shows as the total sheet count.
                document.Add(BuildSecondPage(intMaterialFlipMethod, m_OptimizedSheet, 1,
                    strMaterial, writer.DirectContent, document, optimizationRenderer));

                // Closes this page so anything the base adds afterwards starts on a fresh one.
                document.NewPage();
            }
            else
            {
                // No optimiser results: only the heading and a no-data message are printed.
                document.Add(BuildTitlePage());
            }
        }

        /// <summary>
        /// Overriden from the base for the current layout
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        internal override PdfPTable BuildTopSection(Document document, PdfWriter writer)
        {
            // No top section for this report.
            return null;
        }

        /// <summary>
        /// Overriden from the base for the current layout
        /// </summary>
        /// <param name="document"></param>
        internal override PdfPTable BuildBottomSection(Document document, PdfWriter writer)
        {
            PdfPTable table;
            int numOfCols = 1;

            table = new PdfPTable(numOfCols);

            //CREATE THE BOTTOM SECTION
            PdfPCell cellHeaderText = new PdfPCell(
                new Phrase(Resources.GeneratedUsingLorlaLia, fntItemList));
            // The single caption cell is centred, bordered on all four sides with 0.5 point lines,
            // and kept on one line.
            cellHeaderText.Colspan = 3;
            cellHeaderText.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            cellHeaderText.BorderWidthLeft = 0.5f;
            cellHeaderText.BorderWidthRight = 0.5f;
            cellHeaderText.BorderWidthTop = 0.5f;
            cellHeaderText.BorderWidthBottom = 0.5f;
            cellHeaderText.PaddingTop = 0.0f;
            cellHeaderText.NoWrap = true;

            table.AddCell(cellHeaderText);

            //This table will cover the full bottom of the page
            PdfPTable bottomSectionTable = new PdfPTable(1);
            // Spans the width between the document margins; with A4 and the constructor's margins
            // that is 595 - 40 - 40 = 515 points.
            bottomSectionTable.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            bottomSectionTable.HeaderRows = 0;

            //Table is RIGHT aligned
            bottomSectionTable.DefaultCell.HorizontalAlignment = 2;

            // Wrapping the captioned table in a borderless cell means only the caption's own 0.5
            // point border shows.
            PdfPCell BottomSectionCell = new PdfPCell(table);
            BottomSectionCell.Border = 0;
            bottomSectionTable.AddCell(BottomSectionCell);

            return bottomSectionTable;
        }

        /// <summary>
        /// Draw the items list for the job
        /// </summary>
        /// <param name="Sheet">The sheet to report on</param>
        /// <returns>Table containing item list</returns>
        public PdfPTable BuildItemList(PdfContentByte cb, OptimizedSheet Sheet, OptimizationRenderer optimizationRenderer, Document document)
        {          
            // Four equal relative widths of 25, so each column takes a quarter of the side bar.
            int pdfTableNumberOfColumns = 4;

            PdfPTable table = new PdfPTable(pdfTableNumberOfColumns);                       

            float[] widths = new float[] { 25f, 25f, 25f, 25f};
            table.SetWidths(widths);

            table.WidthPercentage = 100;
            // The first row of captions is the header row, repeated if the table breaks across a
            // page.
            table.HeaderRows = 1;
            table.DefaultCell.PaddingBottom = 5;
            table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.PaddingTop = 0.0f;
            // Default cells draw only a 0.5 point black bottom border, which acts as the rule
            // between rows.
            table.DefaultCell.BorderWidthBottom = 0.5f;
            table.DefaultCell.PaddingLeft = 0.0f;
            table.DefaultCell.PaddingRight = 0.0f;
            table.DefaultCell.BorderColor = new Color(0, 0, 0);
            table.DefaultCell.NoWrap = true;

            // Borderless empty cell used below to make a whole empty row of four as spacing.
            PdfPCell blankCell = new PdfPCell();
            blankCell.Phrase = new Phrase(string.Empty);
            blankCell.Border = 0;

            table.AddCell(new Phrase(Resources.Symbol, fntItemList));
            table.AddCell(new Phrase(Resources.Length, fntItemList));
            table.AddCell(new Phrase(Resources.Width, fntItemList));
            table.AddCell(new Phrase(Resources.Qty, fntItemList));

            // One row per distinct piece size on the sheet; the piece height fills the Length
            // column and the width fills the Width column, with the renderer supplying the symbol
            // that matches the drawing.
            foreach (UnqiueDimensionPiece piece in Sheet.UniqueDimensionPieces)
            {
                table.AddCell(new Phrase(optimizationRenderer.GetUniqueDimensionPieceSymbol(piece), fntItemList));
                table.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.Height), fntItemList));
                table.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.Width), fntItemList));
                table.AddCell(new Phrase(piece.Quantity.ToString(), fntItemList));
            }

            //Create the table the will contain the piece data.
            int pdfTableNoCols = 2;
            // Two-column table of symbol and name for every piece on the sheet, repeats included;
            // it is nested in the item list below the sizes.
            PdfPTable pdfTablePieceData = new PdfPTable(pdfTableNoCols);

            float[]  pieceWidths = new float[] { 50f, 50f };
            pdfTablePieceData.SetWidths(pieceWidths);
            pdfTablePieceData.WidthPercentage = 100;
            pdfTablePieceData.HeaderRows = 1;
            pdfTablePieceData.DefaultCell.PaddingBottom = 5;
            pdfTablePieceData.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            pdfTablePieceData.DefaultCell.BorderWidth = 0f;
            pdfTablePieceData.DefaultCell.PaddingTop = 0.0f;
            pdfTablePieceData.DefaultCell.BorderWidthBottom = 0.5f;
            pdfTablePieceData.DefaultCell.PaddingLeft = 0.0f;
            pdfTablePieceData.DefaultCell.PaddingRight = 0.0f;
            pdfTablePieceData.DefaultCell.BorderColor = new Color(0, 0, 0);
            pdfTablePieceData.DefaultCell.NoWrap = true;

            pdfTablePieceData.AddCell(new Phrase(Resources.Symbol, fntItemList));
            pdfTablePieceData.AddCell(new Phrase(Resources.Name, fntItemList));

            foreach (OptimizedPiece opt in Sheet.Pieces)
            {
                pdfTablePieceData.AddCell(new Phrase(optimizationRenderer.GetOptimizedPieceSymbol(opt), fntItemList));
                // The name comes from the job's own piece list, keyed by the external ID of the
                // input piece the optimised piece was made from.
                pdfTablePieceData.AddCell(new Phrase(m_Job.Pieces[opt.LinkedInputPiece.ExternalPieceID].Name, fntItemList));
            }

            PdfPCell pdfTablePieceDataCell = new PdfPCell(pdfTablePieceData);
            pdfTablePieceDataCell.Border = 0;
            // Spanning all four columns lets the nested name table take the full width of the item
            // list.
            pdfTablePieceDataCell.Colspan = pdfTableNumberOfColumns;

            PdfPCell heading = new PdfPCell(new Phrase(Resources.PieceNames, fntJobDetailsText));
            heading.Border = 0;
            heading.Colspan = pdfTableNumberOfColumns;
            heading.PaddingBottom = 10;
            heading.HorizontalAlignment = 1;

            // Four blank cells fill exactly one row of the four-column table, giving a gap before
            // the heading; cells fill left to right, so changing this count would shift the
            // heading and name table onto a partly filled row.
            table.AddCell(blankCell);
            table.AddCell(blankCell);
            table.AddCell(blankCell);
            table.AddCell(blankCell);
            table.AddCell(heading);
            table.AddCell(pdfTablePieceDataCell);

            // Running vertical offset in points above the footer, used for the legend and grain
            // blocks; it starts at 15 and grows upward as entries are drawn.
            int intPostionPointerIncrement = 15;

            // Standard Helvetica in the Windows-1252 encoding, not embedded, used for all directly
            // drawn text.
            BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

            cb.SetColorFill(new Color(0, 0, 0, 255));

            // The legend is drawn only when the renderer holds at least one edging dash pattern,
            // which it is read for after DrawSheetWithPieces has run in FormatDocuments.
            if (optimizationRenderer.EdgingDashPatterns.Count > 0)
            {
                foreach (KeyValuePair<string, IDashPattern> ptrn in optimizationRenderer.EdgingDashPatterns)
                {
                    // Dash lengths are scaled by 0.3 for the legend sample; a pattern of {10, 5}
                    // becomes {3, 1.5}.
                    float[] p = Array.ConvertAll(ptrn.Value.Dashes.ToArray(), d => (float)(d * 0.3));

                    IEdgingMaterial material = EdgingMaterials.Current.GetMaterialByUID(ptrn.Key);

                    cb.SetFontAndSize(bf, 8.0f);
                    cb.BeginText();
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, material.Name,
                        55, 35 + intPostionPointerIncrement + FooterHeight, 0);
                    cb.EndText();

                    cb.SetLineWidth(0.75f);
                    cb.SetLineDash(p, 0);
                    cb.SetColorStroke(Color.BLACK);
                    cb.MoveTo(45, 30 + intPostionPointerIncrement + FooterHeight);
                    cb.LineTo(160, 30 + intPostionPointerIncrement + FooterHeight);
                    cb.Stroke();
                    // Resetting to a solid line is needed so the legend rule and the grain rule
                    // drawn later are not dashed.
                    cb.SetLineDash(0);
                    cb.SetColorStroke(Color.BLACK);

                    intPostionPointerIncrement += 15;
                } 

                // After n entries the offset is 15 + 15n, so the legend heading lands just above
                // the last entry.
                cb.BeginText();
                cb.SetFontAndSize(bf, 8.0f);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.EdgingLegend,
                    80, 35 + intPostionPointerIncrement + FooterHeight, 0);
                cb.EndText();

                cb.SetLineWidth(0.75f);
                // The rule runs 10 points above the heading from x 40 to 168, about the width of
                // the left column, which is roughly 40 to 169 on A4.
                cb.MoveTo(40, 35 + intPostionPointerIncrement + 10 + FooterHeight);
                cb.LineTo(168, 35 + intPostionPointerIncrement + 10 + FooterHeight);
                cb.Stroke();

                // Extra 20 points leave a gap between the legend and the grain block.
                intPostionPointerIncrement += 20;
            }

            //add grain information if there is one!
            string filePath = Assembly.GetExecutingAssembly().Location;
            // Directory of the running assembly, from which the grain images are found two folders
            // up in Assets.
            string shortPath = filePath.Substring(0, filePath.LastIndexOf("\\"));

            Uri uri;

            // A sheet with grain gets the Grain-R image, otherwise Grain-L.
            if (m_OptimizedSheet.HasGrain)
            {
                uri = new Uri(shortPath + "\\..\\..\\Assets\\Grain-R.png");
            }
            else
            {
                uri = new Uri(shortPath + "\\..\\..\\Assets\\Grain-L.png");
            }
            
            
            iTextSharp.text.Image grainImage = iTextSharp.text.Image.GetInstance(uri);
            // Scales to fit within 48 x 48 points while keeping the image's aspect ratio.
            grainImage.ScaleToFit(48.0f, 48.0f);
            // The absolute position makes document.Add place the image at these page coordinates
            // instead of in the text flow.
            grainImage.SetAbsolutePosition(80, 30 + intPostionPointerIncrement + FooterHeight);
            document.Add(grainImage);

            cb.BeginText();
            cb.SetFontAndSize(bf, 8.0f);
            // Caption 60 points above the image's bottom edge, clearing an image up to 48 high;
            // with no legend the offset is 15, so the image starts at 45 + F, the caption at 105 +
            // F and its rule at 115 + F.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.GrainDirection,
                80, 90 + intPostionPointerIncrement + FooterHeight, 0);
            cb.EndText();

            cb.SetLineWidth(0.75f);
            cb.MoveTo(40, 90 + intPostionPointerIncrement + 10 + FooterHeight);
            cb.LineTo(168, 90 + intPostionPointerIncrement + 10 + FooterHeight);
            cb.Stroke();

            // The legend and grain drawing is already on the content byte by now; only the table
            // still has to be laid out.
            return table;
        }

        /// <summary>
        /// Draw the sheet material information text elements on bottom left of page
        /// </summary>
        /// <param name="SheetMaterialName">Material name to repoert</param>
        /// <param name="sheet">The Optimised sheet data</param>
        /// <returns>Table containing the information elements</returns>
        public PdfPTable BuildSideBar(string SheetMaterialName, OptimizedSheet sheet, PdfContentByte cb, OptimizationRenderer optimizationRenderer, Document document)
        {
            int pdfTableNumberOfColumns = 1;

            // Single borderless, unpadded column, so each added cell is a full-width row of the
            // side bar.
            PdfPTable infoTable = new PdfPTable(pdfTableNumberOfColumns);

            float[] infoColWidths = new float[] { 100 };
            infoTable.SetWidths(infoColWidths);

            infoTable.WidthPercentage = 100;
            infoTable.HeaderRows = 0;
            infoTable.DefaultCell.Padding = 0;
            infoTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            infoTable.DefaultCell.BorderWidth = 0f;
            infoTable.DefaultCell.BorderWidthBottom = 0f;
            infoTable.DefaultCell.BorderColor = new Color(0, 0, 0);
            infoTable.DefaultCell.NoWrap = true;

            PdfPCell blankCell = new PdfPCell();
            blankCell.Phrase = new Phrase(string.Empty);
            blankCell.Border = 0;

            // Building the item list here is also what draws the legend and grain image, so this
            // happens when the side bar is built, before the outer table is added.
            PdfPCell itemListCell = new PdfPCell(BuildItemList(cb, sheet, optimizationRenderer, document));
            itemListCell.Border = 0;
            itemListCell.PaddingTop = 10;

            PdfPCell mattTypeCell = new PdfPCell(new Phrase(Resources.SheetMaterial, fntJobDetailsText));
            mattTypeCell.PaddingTop = 5;
            mattTypeCell.Border = 0;
            mattTypeCell.HorizontalAlignment = 1;
            mattTypeCell.NoWrap = true;

            // Rows in order: material caption, material name, spacer, sheet size as height x
            // width, spacer, item list caption, then the item list itself.
            infoTable.AddCell(mattTypeCell);
            infoTable.AddCell(new Phrase(SheetMaterialName, fntJobDetailsText));
            infoTable.AddCell(blankCell);
            infoTable.AddCell(new Phrase(Resources.SheetSize + ": " + UnitMeasure.ConvertBaseMeasureToString(sheet.Position.Height) +
                    " x " + UnitMeasure.ConvertBaseMeasureToString(sheet.Position.Width), fntJobDetailsText));
            infoTable.AddCell(blankCell);
            infoTable.AddCell(new Phrase(Resources.InputItemList, fntJobDetailsText));
            infoTable.AddCell(itemListCell);

            return infoTable;
        }

        /// <summary>
        /// Draw the sheet material information text elements and the layout details on the page
        /// </summary>
        /// <param name="cutType">Layout number shown in the details</param>
        /// <param name="sheet">The optimised sheet results</param>
        /// <param name="SheetIndex">Sheet count shown in the details</param>
        /// <param name="SheetMaterialName">Material used</param>
        /// <returns>Table showing layout</returns>       
        private PdfPTable BuildSecondPage(int cutType, OptimizedSheet sheet, int SheetIndex,
                    string SheetMaterialName, PdfContentByte cb, Document document, OptimizationRenderer optimizationRenderer)
        {
            // Single column wrapper around the side bar, so it can be given a fixed height as one
            // cell below.
            PdfPTable table = new PdfPTable(1);

            float[] pageSectionsWidths = new float[] { 100 };
            table.SetWidths(pageSectionsWidths);
            table.WidthPercentage = 100;
            table.HeaderRows = 0;

            table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.BorderColor = new Color(0, 0, 0);

            //Second page table for sheet details
            PdfPCell secondPageSectionCell = new PdfPCell(BuildSideBar(SheetMaterialName, sheet, cb, optimizationRenderer, document));
            secondPageSectionCell.Colspan = 1;
            secondPageSectionCell.Border = 0;
            table.AddCell(secondPageSectionCell);           

            int SecondPageSectionWidthNumCols = 2;
            PdfPTable SecondPageSectionWidthTable = new PdfPTable(SecondPageSectionWidthNumCols);

            // Side bar takes a quarter and details three quarters; across 515 points of A4 content
            // width that is about 128.75 and 386.25 points.
            float[] SecondPageSectionWidths = new float[] { 25, 75 };
            SecondPageSectionWidthTable.SetWidths(SecondPageSectionWidths);
            SecondPageSectionWidthTable.WidthPercentage = 100;
            SecondPageSectionWidthTable.HeaderRows = 0;
            SecondPageSectionWidthTable.DefaultCell.Padding = 0;
            SecondPageSectionWidthTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            SecondPageSectionWidthTable.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            SecondPageSectionWidthTable.DefaultCell.BorderWidth = 0f;
            SecondPageSectionWidthTable.DefaultCell.BorderWidthBottom = 0f;
            SecondPageSectionWidthTable.DefaultCell.BorderColor = new Color(0, 0, 0);

            // The job and layout details fill the right-hand cell with a 1 point border and 10
            // points of top padding.
            PdfPCell BuildSecondPageCell = new PdfPCell(BuildSheetWithDetails(cutType, sheet, SheetIndex, SheetMaterialName));
            BuildSecondPageCell.BorderWidth = 1;
            BuildSecondPageCell.Colspan = 0;
            BuildSecondPageCell.PaddingTop = 10;
            BuildSecondPageCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;              

            PdfPCell SecondPageSectionWidthCell = new PdfPCell(table);
            SecondPageSectionWidthCell.BorderWidth = 1;
            SecondPageSectionWidthCell.Colspan = 1;
            // Page height less both margins and the footer, 842 - 40 - 40 - FooterHeight on A4, so
            // the side bar column runs the full page; cells in one row share its height, so the
            // details cell stretches to match.
            SecondPageSectionWidthCell.FixedHeight = document.PageSize.Height - document.TopMargin - document.BottomMargin - FooterHeight;

            // Left cell first, then details, since cells fill the two columns left to right.
            SecondPageSectionWidthTable.AddCell(SecondPageSectionWidthCell);
            SecondPageSectionWidthTable.AddCell(BuildSecondPageCell);

            return SecondPageSectionWidthTable;
        }
        #endregion

        #region Layout Page
        /// <summary>
        /// Draw the title page shown when there is no data to display
        /// </summary>
        /// <returns>Table containing the title page</returns>
        private PdfPTable BuildTitlePage()
        {
            // Single column with no borders or padding; each added cell becomes a full-width row.
            int numOfCols = 1;

            PdfPTable table = new PdfPTable(numOfCols);

            float[] widths = new float[] { 100 };
            table.SetWidths(widths);

            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.Padding = 0;
            table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            table.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.BorderColor = new Color(0, 0, 0);
            table.DefaultCell.NoWrap = true;

            PdfPCell blankCell = new PdfPCell();
            blankCell.Phrase = new Phrase(string.Empty, fntItemList);
            blankCell.Border = 0;
            blankCell.BorderWidth = 0f;

            PdfPCell heading = new PdfPCell();
            // Large bold page heading, centred and kept on one line.
            heading.Phrase = new Phrase(Resources.CurrentLayout, fntTopRowRows);
            heading.Border = 0;
            heading.Colspan = 7;
            heading.HorizontalAlignment = 1;
            heading.NoWrap = true;

            // Heading, then an empty row as spacing, then the no-data message in the default font.
            table.AddCell(heading);
            table.AddCell(blankCell);

            table.AddCell(new Phrase(Resources.NoDataToDisplay));
            return table;
        }

        /// <summary>
        /// Creates the detailed section on the page.
        /// </summary>
        /// <param name="CutOption">Layout number</param>
        /// <param name="sheet">The optimised sheet</param>
        /// <param name="SheetIndex">Sheet count</param>
        /// <param name="strSheetMatt">Material used</param>
        /// <returns>Table containing the job and layout details</returns>
        private PdfPTable BuildSheetWithDetails(int CutOption, OptimizedSheet sheet, int SheetIndex,
            string strSheetMatt)
        {            
            // Seven columns alternating narrow spacers and wide text columns: 5 + 26 + 5 + 26 + 5
            // + 28 + 5 = 100.
            int numOfCols = 7;
            PdfPTable headding = new PdfPTable(numOfCols);

            float[] headingWidths = new float[] { 5f, 26f, 5f, 26f, 5f, 28f, 5f };
            headding.SetWidths(headingWidths);

            headding.WidthPercentage = 100;
            headding.HeaderRows = 0;
            headding.DefaultCell.Padding = 0;
            headding.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            headding.DefaultCell.BorderWidth = 0f;
            headding.DefaultCell.BorderWidthBottom = 0f;
            headding.DefaultCell.BorderColor = new Color(0, 0, 0);
            headding.DefaultCell.NoWrap = true;

            PdfPCell blankData = new PdfPCell();
            blankData.Phrase = new Phrase(string.Empty);
            blankData.Border = 0;

            // Border value 1 is the top edge in iTextSharp, so these cells draw only a 1 point
            // line along their top.
            PdfPCell BlankBorderedData = new PdfPCell();
            BlankBorderedData.Phrase = new Phrase(string.Empty);
            BlankBorderedData.Border = 1;
            BlankBorderedData.BorderWidth = 1;

            //#1
            string displayJobCode = "";
            // An empty job code leaves the heading as the caption alone; otherwise ": " and the
            // code are appended.
            if (m_Job.JobCode != "")
            {
                displayJobCode = ": " + m_Job.JobCode;
            }

            PdfPCell heading1 = new PdfPCell();
            heading1.Phrase = new Phrase(Resources.CurrentLayout + displayJobCode, fntTopRowRows);
            heading1.Border = 0;
            // Spans all seven columns, so the heading fills the first row by itself.
            heading1.Colspan = 7;
            heading1.HorizontalAlignment = 1;
            heading1.NoWrap = true;

            // After the heading, seven blanks fill an empty second row and the eighth takes column
            // 1 of the third, so the client name lands in column 2; every later cell depends on
            // this exact count, and one extra or missing cell shifts the rest of the grid.
            headding.AddCell(heading1);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);

            headding.AddCell(new Phrase(Resources.ClientName + ": " + m_Job.ClientName, fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);

            // Reads, for example, "Layout: Layout 1: " followed by the material label, in column
            // 6.
            headding.AddCell(new Phrase(Resources.Layout + ": " + Resources.Layout + " " + CutOption + ": " + strSheetMatt, fntItemList));

            headding.AddCell(blankData);
            headding.AddCell(blankData);

            headding.AddCell(new Phrase(Resources.JobReference + ": " + m_Job.JobReference, fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);

            // Rows three to five put client details in column 2 and layout figures in column 6,
            // with blanks filling columns 1, 3 to 5 and 7.
            headding.AddCell(new Phrase(Resources.Occurances + ": " + sheet.Occurances, fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            // Formatted as a short date in the current culture.
            headding.AddCell(new Phrase(Resources.DateRequired + ": " + m_Job.JobDateRequired.ToShortDateString(), fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            // Shows SheetIndex, which FormatDocuments always passes as 1.
            headding.AddCell(new Phrase(Resources.TotalSheets + ": " + SheetIndex, fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(new Phrase(Resources.PhoneNumber + ": " + m_Job.ClientPhone, fntItemList));
            headding.AddCell(blankData);

            // From the sixth row the pattern changes: client details in column 2, sheet figures in
            // column 4 and job figures in column 6.
            headding.AddCell(new Phrase(Resources.SheetPieces + ": " + sheet.Pieces.Count, fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(new Phrase(Resources.JobPieces + ": " + m_Job.Pieces.Count, fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);

            headding.AddCell(new Phrase(Resources.FaxNumber + ": " + m_Job.ClientFax, fntItemList));
            headding.AddCell(blankData);
            // The unused fraction as a percentage to two places; 0.08756 becomes 8.76%.
            headding.AddCell(new Phrase(Resources.LayoutWasteage + ": " + Math.Round(sheet.UtilizationUnused * 100, 2) + "%", fntItemList));
            headding.AddCell(blankData);

            // Job-wide wastage comes from the controller, not from any one sheet.
            headding.AddCell(new Phrase(Resources.JobWastage + ": " + Math.Round(m_OptimizeController.UtilizationUnused * 100, 2) + "%", fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(blankData);
            headding.AddCell(new Phrase(Resources.CellNo + ": " + m_Job.ClientCell, fntItemList));
            headding.AddCell(blankData);

            //Lines
            headding.AddCell(new Phrase(Resources.SheetCutLength + ": " + UnitMeasure.ConvertBaseMeasureToString(sheet.CutLength), fntItemList));
            headding.AddCell(blankData);
            headding.AddCell(new Phrase(Resources.JobCutLength + ": " + UnitMeasure.ConvertBaseMeasureToString(m_TotalCutLength), fntItemList));
            headding.AddCell(blankData);


            //Third line
            headding.AddCell(BlankBorderedData);
            headding.AddCell(BlankBorderedData);
            headding.AddCell(BlankBorderedData);
            headding.AddCell(BlankBorderedData);
            headding.AddCell(BlankBorderedData);
            headding.AddCell(BlankBorderedData);
            headding.AddCell(BlankBorderedData);
            return headding;
        }
        #endregion
    }
}
