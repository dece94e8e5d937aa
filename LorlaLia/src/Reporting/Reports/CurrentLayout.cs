/*
 * Builds an A4 page that shows the cutting layout of one sheet. OnOpenDocument either adds a
 * no-data table, or adds up cut length over all the job's sheets, works out a scale that fits the
 * chosen sheet into the page area beside the side bar, draws the sheet through
 * OptimizationRenderer, and then adds the table from BuildHeader. BuildHeader puts the side bar
 * from BuildSideBar in the left quarter and the job and sheet figures from BuildPage in the right
 * three quarters. BuildItemList returns the piece table, but it also draws the edging legend and
 * grain marker straight onto the page's content byte, at fixed coordinates above the footer. The
 * cutLength field links these steps: it must be summed before BuildPage reads it.
 */
using System;
using Telerik.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using LorlaLiaDL.Interfaces;
using Microsoft.Win32;
using LorlaLia.Rendering;
using LorlaLiaDL;
using LorlaLiaCommon.Controls.Interfaces;
using LorlaLiaDL.Customizations;
using LorlaLiaCommon;
using LorlaLiaCommon.Controls;
using iTextSharp.text.pdf;
using Optimize;
using System.Linq;
using LorlaLiaCommon.Measurements;
using LorlaLia.Properties;
using iTextSharp.text;
using System.Drawing.Drawing2D;
using System.Reflection;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;
using Color = iTextSharp.text.Color;


namespace LorlaLia.Reporting.Reports
{
    /// <summary>
    /// Report for one optimized sheet; the constructor only stores its inputs, and all drawing
    /// happens when the base class calls OnOpenDocument, BuildTitle and BuildFooter.
    /// </summary>
    public class CurrentLayout : ReportBase
    {


        private IJob _job;
        /// <summary>
        /// The single sheet that is drawn and described; the other sheets in optimizedSheets only
        /// feed the job cut-length total.
        /// </summary>
        private OptimizedSheet _optimizedSheet;
        private IOptimizeController _optimizeController;
        Font FontBarCodeBold = new Font(Font.UNDEFINED, 8, Font.BOLD);
        Font FontBarCode = new Font(Font.UNDEFINED, 8);
        Font FontHeaderTitle = new Font(Font.UNDEFINED, 16, Font.BOLD);
        /// <summary>
        /// Job-wide cut length, filled in by OnOpenDocument and shown by BuildPage; it starts at
        /// zero and is only ever added to.
        /// </summary>
        double cutLength = 0;
        /// <summary>
        /// Every sheet of the job, read only to add up the job cut length.
        /// </summary>
        List<OptimizedSheet> optimizedSheets;

        public CurrentLayout(IJob job, OptimizedSheet optimizedSheet, IOptimizeController optimizeController, List<OptimizedSheet> optimizedSheets)
        {
            // A4 is 595 x 842 points, so 40-point margins leave a 515 x 762 text area, which the
            // column widths and drawing positions below depend on.
            this.PageSize = iTextSharp.text.PageSize.A4;
            this.MarginBottom = 40;
            this.MarginTop = 40;
            this.MarginLeft = 40;
            this.MarginRight = 40;
            this._job = job;
            this._optimizedSheet = optimizedSheet;
            this._optimizeController = optimizeController;
            this.optimizedSheets = optimizedSheets;
            this.StartOnNewPage = true;
            
        }

        internal override void OnOpenDocument(Document document, PdfWriter pdfWriter)
        {
            // With no optimizer results there is nothing to draw, so only the titled no-data table
            // is added and nothing after this is run.
            if (_optimizeController.OptimizerResults.Count == 0)
            {
                document.Add(this.BuildLayout());
                return;
            }

            // The total must be complete before BuildHeader runs, because BuildPage prints it as
            // the job cut length.
            foreach (OptimizedSheet optimizedSheet in optimizedSheets)
            {
                cutLength += optimizedSheet.CutLength;
            }
            // A fifth of the height and a quarter of the width are held back for the header rows
            // and the side bar, and a further 100 points goes to spacing.
            double maximumHeight = document.PageSize.Height * 0.2;
            double maximumWidth = document.PageSize.Width * 0.25;
            // On A4 this leaves 842 - 168.4 - 100 = 573.6 points of height and 595 - 148.75 - 100
            // = 346.25 points of width for the sheet drawing.
            double actualHeight = document.PageSize.Height - maximumHeight - 100;
            double actualWidth = document.PageSize.Width - maximumWidth - 100;
            var pageNo = 1;

            double scaleHeight = actualHeight / this._optimizedSheet.Position.Height;
            double scaleWidth = actualWidth / this._optimizedSheet.Position.Width;
            // Taking the smaller factor keeps the aspect ratio and fits both sides; for a 2800 x
            // 2070 sheet, 573.6 / 2800 = 0.205 and 346.25 / 2070 = 0.167, so 0.167 is used.
            var scaleTo = Math.Min(scaleHeight, scaleWidth);
            // The renderer gets the reserved height and width plus 40 as offsets, the fitted
            // scale, and the page and sheet sizes, and draws in vertical orientation.
            var renderer = new PdfElementRenderer(pdfWriter.DirectContent, maximumHeight + 40, maximumWidth + 40, scaleTo, ((Document)pdfWriter.DirectContent.PdfDocument).PageSize.Height, ((Document)pdfWriter.DirectContent.PdfDocument).PageSize.Width, _optimizedSheet.Position.Height, _optimizedSheet.Position.Width)
            { Orientation = RenderOrientation.Vertical };
            var optimizationRenderer = new OptimizationRenderer(renderer);
            // Prefers the material's short name and falls back to the full name when the short
            // name is empty; the material is looked up by the input sheet's external ID.
            string SheetMaterialName = (LorlaLiaDL.SheetMaterials.Current[_optimizedSheet.LinkedInputSheet.ExternalSheetID].ShortName != "") ? LorlaLiaDL.SheetMaterials.Current[_optimizedSheet.LinkedInputSheet.ExternalSheetID].ShortName : LorlaLiaDL.SheetMaterials.Current[_optimizedSheet.LinkedInputSheet.ExternalSheetID].Name;
            // The sheet is drawn before BuildHeader, which reads this same renderer for piece
            // symbols and edging dash patterns.
            optimizationRenderer.DrawSheetWithPieces(_optimizedSheet, _job);
            string stemp = SheetMaterialName;
             
            // The page number is passed as 1, because this report covers one sheet; the sheet
            // count is the number of sheets in the job.
            document.Add(this.BuildHeader(pageNo, _optimizedSheet, optimizedSheets.Count, stemp, pdfWriter.DirectContent, document, optimizationRenderer));
            pageNo++;
            
            
            // Ends the page after the layout table so that later content starts on a new page.
            document.NewPage();
        }

        /// <summary>
        /// Returns no title table; the title text is part of BuildPage instead.
        /// </summary>
        internal override PdfPTable BuildTitle(Document document, PdfWriter pdfWriter)
        {
            return null;
           
        }

        /// <summary>
        /// Builds a centred one-line footer with a thin border all round, wrapped in an outer
        /// table.
        /// </summary>
        internal override PdfPTable BuildFooter(Document document, PdfWriter pdfWriter)
        {
            var table = new PdfPTable(1);
            var title = new PdfPCell(new Phrase(Properties.Resources.GeneratedUsingLorlaLia,FontBarCode));
            title.Colspan = 3;
            title.HorizontalAlignment = Element.ALIGN_CENTER;
            title.BorderWidthLeft = 0.5f;
            title.BorderWidthRight = 0.5f;
            title.BorderWidthTop = 0.5f;
            title.BorderWidthBottom = 0.5f;
            title.PaddingTop = 0;
            title.NoWrap = true;
            table.AddCell(title);
            var outerTable = new PdfPTable(1);
            // Sets an absolute width equal to the text area, 595 - 80 = 515 points on A4, so the
            // footer spans the page between the margins.
            outerTable.TotalWidth = document.PageSize.Width - (document.LeftMargin + document.RightMargin);
            outerTable.HeaderRows = 0;
            outerTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            
            var cell = new PdfPCell(table);
            cell.Border = 0;
            outerTable.AddCell(cell);
            return outerTable;
        }
        /// <summary>
        /// Returns the piece table for the side bar, and as a side effect draws the edging legend
        /// and grain marker straight onto cb. That drawing uses fixed page coordinates, so it lands
        /// at the bottom-left of the current page wherever the table ends up.
        /// </summary>
        public PdfPTable BuildItemList(PdfContentByte cb, OptimizedSheet Sheet, OptimizationRenderer optimizationRenderer, Document document)
        {
            var columnCount = 4;
            var outerTable = new PdfPTable(columnCount);
            float[] widths = new float[] { 25f, 25f, 25f, 25f };
            outerTable.SetWidths(widths);
            outerTable.WidthPercentage = 100;

            
            // The first row is the column header row, so it repeats if the table is split.
            outerTable.HeaderRows = 1;
            outerTable.DefaultCell.PaddingBottom = 5;
            outerTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            outerTable.DefaultCell.BorderWidth = 0;
            outerTable.DefaultCell.PaddingTop = 0;
            outerTable.DefaultCell.BorderWidthBottom = (float)0.5;
            outerTable.DefaultCell.PaddingLeft = 0;
            outerTable.DefaultCell.PaddingRight = 0;
            outerTable.DefaultCell.BorderColor = new Color(0, 0, 0);
            outerTable.DefaultCell.NoWrap = true;

            outerTable.AddCell(new Phrase(Properties.Resources.Symbol,FontBarCode));
            outerTable.AddCell(new Phrase(Properties.Resources.Length,FontBarCode));
            outerTable.AddCell(new Phrase(Properties.Resources.Width,FontBarCode));
            outerTable.AddCell(new Phrase(Properties.Resources.Qty,FontBarCode));

            // One row per distinct piece size; the Length column shows the piece height and the
            // Width column shows its width, both turned to text by UnitMeasure.
            foreach (UnqiueDimensionPiece uniquePiece in Sheet.UniqueDimensionPieces)
            {
                outerTable.AddCell(new Phrase( optimizationRenderer.GetUniqueDimensionPieceSymbol(uniquePiece),FontBarCode));
                outerTable.AddCell(new Phrase( UnitMeasure.ConvertBaseMeasureToString(uniquePiece.Height),FontBarCode));
                outerTable.AddCell(new Phrase( UnitMeasure.ConvertBaseMeasureToString(uniquePiece.Width),FontBarCode));
                outerTable.AddCell(new Phrase( uniquePiece.Quantity.ToString(),FontBarCode));
            }
            // Vertical cursor for the absolute drawing, measured from the bottom of the page above
            // FooterHeight; each legend entry raises it by 15 points.
            int y = 15;

            BaseFont bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            cb.SetColorFill(new Color(0, 0, 0, 255));

            // The legend is drawn bottom-up: entries first, then the heading and rule above them.
            // For two materials, entry text sits at 50 and 65 plus FooterHeight, y becomes 45, and
            // the heading is drawn at 80.
            if (optimizationRenderer.EdgingDashPatterns.Count > 0)
            {
                
                

                foreach (KeyValuePair<string, IDashPattern> kp in optimizationRenderer.EdgingDashPatterns)
                {

                    // Shrinks the renderer's dash lengths to 30% so the sample lines stay short at
                    // this size.
                    float[] DashArray = Array.ConvertAll<double, float>(kp.Value.Dashes.ToArray(), val => (float)(val * 0.3));
                    var material = EdgingMaterials.Current.GetMaterialByUID(kp.Key);
                    cb.SetFontAndSize(bf, 8);
                    cb.BeginText();
                    // Material name 5 points above its sample line, starting at x 55. The x range
                    // used here, 40 to 168, stays inside the left column, which on A4 ends at 40 +
                    // 515 * 0.25 = 168.75.
                    cb.ShowTextAligned(0, material.Name, 55, 35 + y + FooterHeight, 0);
                    cb.EndText();



                    cb.SetLineWidth(0.75f); // Make a bit thicker than 1.0 default.
                    // Sets the material's dash pattern for this sample line only.
                    cb.SetLineDash(DashArray, 0f);

                    cb.SetColorStroke(Color.BLACK);
                    cb.MoveTo(45, 30 + y + FooterHeight);
                    cb.LineTo(160, 30 + y + FooterHeight);
                    cb.Stroke();


                    // Goes back to a solid line so the next text, rules and any later strokes are
                    // not dashed.
                    cb.SetLineDash(0f);
                    cb.SetColorStroke(Color.BLACK);

                    y = y + 15;
                }

                cb.BeginText();
                cb.SetFontAndSize(bf, 8);
                // Legend heading above the last entry, with a solid rule 10 points above it.
                cb.ShowTextAligned(0, Properties.Resources.EdgingLegend, 80, 35 + y + FooterHeight, 0);
                cb.EndText();

                cb.SetLineWidth(0.75f); // Make a bit thicker than 1.0 default.

                cb.MoveTo(40, 35 + y + 10 + FooterHeight);
                cb.LineTo(168, 35 + y + 10 + FooterHeight);
                cb.Stroke();
                // Leaves a 20-point gap between the legend and the grain marker; without edgings y
                // is still 15, so the marker sits just above the footer.
                y = y + 20;
            }
            // The images are loaded from an Images folder next to the running assembly; the path
            // is cut at the last backslash.
            var exepath = Assembly.GetExecutingAssembly().Location;
            var appPath = exepath.Substring(0, exepath.LastIndexOf("\\"));
            // Shows one of two images depending on whether the sheet has grain; both are fitted
            // within 48 x 48 points and placed at the current y.
            if (Sheet.HasGrain)
            {
                var uri = new Uri(appPath + "\\Images\\GrainDirection.png");
                iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(uri);

                jpg.ScaleToFit(48, 48);

                // Absolute placement ignores the document flow, so document.Add here only draws
                // the image and does not move the tables.
                jpg.SetAbsolutePosition(80, 30 + y + FooterHeight);
                document.Add(jpg);
            }
            else
            {
                var uri = new Uri(appPath + "\\Images\\NoGrain.png");
                iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(uri);

                jpg.ScaleToFit(48, 48);

                jpg.SetAbsolutePosition(80, 30 + y + FooterHeight);
                document.Add(jpg);
            }

            // The caption goes 60 points above the image base, which clears the 48-point image,
            // and a rule is drawn 10 points above the caption. In the two-edging example the image
            // is at 95, the caption at 155 and the rule at 165, plus FooterHeight.
            cb.BeginText();
            cb.SetFontAndSize(bf, 8);
            cb.ShowTextAligned(0, Properties.Resources.GrainDirection, 80, 90 + y + FooterHeight, 0);
            cb.EndText();

            cb.SetLineWidth(0.75f); // Make a bit thicker than 1.0 default.

            cb.MoveTo(40, 90 + y + 10 + FooterHeight);
            cb.LineTo(168, 90 + y + 10 + FooterHeight);
            cb.Stroke();

            return outerTable;
        }

        /// <summary>
        /// Single-column side bar, top to bottom: heading, material name, blank, sheet size, blank,
        /// item-list heading, then the table from BuildItemList.
        /// </summary>
        public PdfPTable BuildSideBar(string SheetMaterialName, OptimizedSheet sheet, PdfContentByte cb, OptimizationRenderer optimizationRenderer, Document document)
        {
            var columnCount = 1;
            var outerTable = new PdfPTable(columnCount);

            float[] widths = new float[] { 100f };
            outerTable.SetWidths(widths);
            outerTable.WidthPercentage = 100;

            outerTable.HeaderRows = 0;
            outerTable.DefaultCell.Padding = 0;
            outerTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            outerTable.DefaultCell.BorderWidth = 0;
            outerTable.DefaultCell.BorderWidthBottom = 0;
            outerTable.DefaultCell.BorderColor = new Color(0, 0, 0);
            outerTable.DefaultCell.NoWrap = true;

            // One blank cell is added twice as a spacer; it can be reused because PdfPTable copies
            // the cell when it is added.
            var tempCell = new PdfPCell(new Phrase(""));

            tempCell.Border = 0;
            // Calling BuildItemList here is what draws the legend and grain marker, so it happens
            // while BuildHeader is running, before the table is added to the document.
            PdfPCell cell1 = new PdfPCell(BuildItemList(cb, sheet, optimizationRenderer, document));
            cell1.Border = 0;
            cell1.PaddingTop = 10;
            PdfPCell cell1Title = new PdfPCell(new Phrase(Properties.Resources.SheetMaterial,FontBarCodeBold));
            cell1Title.PaddingTop = 5;
            cell1Title.Border = 0;
            cell1Title.HorizontalAlignment = Element.ALIGN_CENTER;
            cell1Title.NoWrap = true;

            outerTable.AddCell(cell1Title);
            outerTable.AddCell(new Phrase(SheetMaterialName,FontBarCodeBold));
            
            outerTable.AddCell(tempCell);

            // The sheet size is shown as height x width, matching the Length and Width order of
            // the piece list.
            outerTable.AddCell(new Phrase(Properties.Resources.SheetSize + ": " + UnitMeasure.ConvertBaseMeasureToString(sheet.Position.Height) + " x " + UnitMeasure.ConvertBaseMeasureToString(sheet.Position.Width),FontBarCodeBold));
            
            outerTable.AddCell(tempCell);
            outerTable.AddCell(new Phrase(Properties.Resources.InputItemList,FontBarCodeBold));
            outerTable.AddCell(cell1);

            return outerTable;
        }

        /// <summary>
        /// Wraps the side bar in its own table and places it beside the figures from BuildPage in a
        /// 25/75 split. Cells fill left to right, so adding sideCell first puts the side bar on the
        /// left.
        /// </summary>
        private PdfPTable BuildHeader(int pageNo, OptimizedSheet item, int amountOnJob, string SheetMaterialName, PdfContentByte cb, Document document, OptimizationRenderer optimizationRenderer)
        {
            var sideTable = new PdfPTable(1);

            float[] sideWidths = new float[] { 100f };
            sideTable.SetWidths(sideWidths);
            sideTable.WidthPercentage = 100;

            sideTable.HeaderRows = 0;
            sideTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            sideTable.DefaultCell.BorderWidth = 0;
            sideTable.DefaultCell.BorderWidthBottom = 0;
            sideTable.DefaultCell.BorderColor = new Color(0, 0, 0);

            PdfPCell sideBarCell = new PdfPCell(BuildSideBar(SheetMaterialName, item, cb, optimizationRenderer, document));
            sideBarCell.Colspan = 1;
            sideBarCell.Border = 0;
            sideTable.AddCell(sideBarCell);

            var columnCount = 2;
            var outerTable = new PdfPTable(columnCount);

            float[] widths = new float[] { 25f, 75f };
            outerTable.SetWidths(widths);
            outerTable.WidthPercentage = 100;

            outerTable.HeaderRows = 0;
            outerTable.DefaultCell.Padding = 0;
            outerTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            outerTable.DefaultCell.VerticalAlignment = Element.ALIGN_TOP;
            outerTable.DefaultCell.BorderWidth = 0;
            outerTable.DefaultCell.BorderWidthBottom = 0;
            outerTable.DefaultCell.BorderColor = new Color(0, 0, 0);

            PdfPCell pageCell = new PdfPCell(BuildPage(pageNo, item, amountOnJob, SheetMaterialName));
            pageCell.BorderWidth = 1;
            pageCell.Colspan = 0;
            pageCell.PaddingTop = 10;
            pageCell.HorizontalAlignment = Element.ALIGN_CENTER;

            PdfPCell sideCell = new PdfPCell(sideTable);
            sideCell.BorderWidth = 1;
            sideCell.Colspan = 1;
            // The fixed height makes the bordered left column run from the top margin down to the
            // footer: 842 - 40 - 40 = 762 points, less FooterHeight, on A4.
            sideCell.FixedHeight = document.PageSize.Height - document.TopMargin - document.BottomMargin - FooterHeight;
            outerTable.AddCell(sideCell);
            outerTable.AddCell(pageCell);
            
            return outerTable;
        }

        /// <summary>
        /// No-data page: the report title, a blank row and the no-data message in one centred
        /// column.
        /// </summary>
        private PdfPTable BuildLayout()
        {
            var columnCount = 1;
            var outerTable = new PdfPTable(columnCount);

            float[] widths = new float[] { 100f };
            outerTable.SetWidths(widths);
            outerTable.WidthPercentage = 100;

            outerTable.HeaderRows = 0;
            outerTable.DefaultCell.Padding = 0;
            outerTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            outerTable.DefaultCell.BorderWidth = 0;
            outerTable.DefaultCell.BorderWidthBottom = 0;
            outerTable.DefaultCell.BorderColor = new Color(0, 0, 0);
            outerTable.DefaultCell.VerticalAlignment = Element.ALIGN_TOP;
            outerTable.DefaultCell.NoWrap = true;

            PdfPCell emptyCell = new PdfPCell(new Phrase("", FontBarCode));

            emptyCell.Border = 0;
            emptyCell.BorderWidth = 0;
            PdfPCell titleCell = new PdfPCell(new Phrase(Properties.Resources.CurrentLayout, FontHeaderTitle));

            titleCell.Border = 0;
            titleCell.Colspan = 7;
            titleCell.HorizontalAlignment = Element.ALIGN_CENTER;
            titleCell.NoWrap = true;

            outerTable.AddCell(titleCell);
            outerTable.AddCell(emptyCell);
            outerTable.AddCell(new Phrase(Properties.Resources.NoDataToDisplay));
            return outerTable;
        }




        /// <summary>
        /// Seven-column figure grid. The narrow 5-wide columns are spacers; client details go in
        /// column 2, sheet figures in column 4 and job-wide figures in column 6.
        /// </summary>
        private PdfPTable BuildPage(int pageNo, OptimizedSheet item, int amountOnJob, String SheetMaterialName)
        {



            int columnCount = 7;
            var outerTable = new PdfPTable(columnCount);
            float[] widths = new float[] { 5, 26, 5, 26, 5, 28, 5 };
            outerTable.SetWidths(widths);
            outerTable.WidthPercentage = 100;

            outerTable.HeaderRows = 0;
            outerTable.DefaultCell.Padding = 0;
            outerTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            outerTable.DefaultCell.BorderWidth = 0;
            outerTable.DefaultCell.BorderWidthBottom = 0;
            outerTable.DefaultCell.BorderColor = new Color(0, 0, 0);
            outerTable.DefaultCell.NoWrap = true;
            var cell1 = new PdfPCell(new Phrase(""));

            cell1.Border = 0;
            var cell1alt = new PdfPCell(new Phrase(""));

            cell1alt.Border = 1;
            cell1alt.BorderWidth = 1;





            // The job code is added to the title after a colon only when it is not empty, so a job
            // without a code shows just the report title.
            String jobCode = "";
            if(_job.JobCode != "")
            {
                jobCode = ": " + _job.JobCode;
            }
            









            PdfPCell titleCell = new PdfPCell(new Phrase(Properties.Resources.CurrentLayout + jobCode, FontHeaderTitle));

            titleCell.Border = 0;
            titleCell.Colspan = 7;
            titleCell.HorizontalAlignment = Element.ALIGN_CENTER;
            titleCell.NoWrap = true;

            outerTable.AddCell(titleCell);

            // Seven blank cells make a full empty row under the title. Cells fill rows left to
            // right, so every row below must also add exactly seven cells, or each later value
            // moves into a different column.
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.ClientName + ": " + _job.ClientName,FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            // Reads as the Layout label, then Layout plus the page number, then the material name.
            outerTable.AddCell(new Phrase(Properties.Resources.Layout + ": " + Properties.Resources.Layout + " " + pageNo + ": " + SheetMaterialName,FontBarCode));
            outerTable.AddCell(cell1);

            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.JobReference + ": " + _job.JobReference,FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.Occurances + ": " + item.Occurances.ToString(),FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.DateRequired + ": " + _job.JobDateRequired.ToShortDateString(),FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.TotalSheets + ": " + amountOnJob.ToString(),FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.PhoneNumber + ": " + _job.ClientPhone,FontBarCode));
            outerTable.AddCell(cell1);
            // Sheet piece count beside the job piece count, so this sheet's share of the job can
            // be compared.
            outerTable.AddCell(new Phrase(Properties.Resources.SheetPieces + ": " + item.Pieces.Count.ToString(),FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.JobPieces + ": " + _job.Pieces.Count.ToString(),FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.FaxNumber + ": " + _job.ClientFax,FontBarCode));
            outerTable.AddCell(cell1);
            // UtilizationUnused is a fraction, shown as a percentage rounded to two places; for
            // example 0.12345 is shown as 12.35%.
            outerTable.AddCell(new Phrase(Properties.Resources.LayoutWasteage + ": " + Math.Round(item.UtilizationUnused * 100, 2) + "%" ,FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.JobWastage + ": " + Math.Round(_optimizeController.UtilizationUnused * 100, 2) + "%" ,FontBarCode));
            outerTable.AddCell(cell1);
            outerTable.AddCell(cell1);
            outerTable.AddCell(new Phrase(Properties.Resources.CellNo + ": " + _job.ClientCell,FontBarCode));
            outerTable.AddCell(cell1);
            
            outerTable.AddCell(new Phrase(Properties.Resources.SheetCutLength + ": " + UnitMeasure.ConvertBaseMeasureToString(item.CutLength),FontBarCode));
            outerTable.AddCell(cell1);
            // Prints the total summed in OnOpenDocument, not this sheet's own cut length shown
            // beside it.
            outerTable.AddCell(new Phrase(Properties.Resources.JobCutLength + ": " + UnitMeasure.ConvertBaseMeasureToString(cutLength),FontBarCode));
            outerTable.AddCell(cell1);
            // A closing row of seven cells whose Border value 1 is the top-edge flag, so together
            // they draw a line under the figures.
            outerTable.AddCell(cell1alt);
            outerTable.AddCell(cell1alt);
            outerTable.AddCell(cell1alt);
            outerTable.AddCell(cell1alt);
            outerTable.AddCell(cell1alt);
            outerTable.AddCell(cell1alt);
            outerTable.AddCell(cell1alt);
            return outerTable;
        }



    }
}
