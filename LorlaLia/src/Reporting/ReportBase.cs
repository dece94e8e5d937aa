/*
 * Provides the shared machinery for PDF reports built with iTextSharp: a subclass supplies the
 * body, the header table and the footer table, and this base places them on the page. A caller
 * first runs StartDocument, which applies page size and margins, opens the document if needed,
 * starts a page, and builds the header and footer tables once, caching their heights. WriteHeader
 * and WriteFooter then draw those cached tables at fixed positions on the writer's direct content.
 * The static cell helpers give new cells the look of a template cell, and TrimTextToFit shortens
 * labels to fit a width.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Reporting
{
    /// <summary>
    /// Holds the page layout settings and the header and footer tables as state shared between
    /// StartDocument and the two write methods, so StartDocument must run before WriteHeader or
    /// WriteFooter has anything to draw.
    /// </summary>
    public abstract class ReportBase
    {
        /// <summary>
        /// Start on a new page
        /// </summary>
        public bool StartOnNewPage { get; set; }

        /// <summary>
        /// Show header on the first page
        /// </summary>
        public bool ShowHeaderOnFirstPage { get; set; }



        /// <summary>
        /// Get / Set the Paper Size.
        /// </summary>
        public Rectangle PageSize { get; set; }

        /// <summary>
        /// Get / Set the Left Margin
        /// </summary>
        public float MarginLeft { get; set; }

        /// <summary>
        /// Get / Set the Top Margin
        /// </summary>
        public float MarginTop { get; set; }

        /// <summary>
        /// Get / Set the Right Margin
        /// </summary>
        public float MarginRight { get; set; }

        /// <summary>
        /// Get / Set the Bottom Margin
        /// </summary>
        public float MarginBottom { get; set; }


        /// <summary>
        /// Get the total height of the header
        /// </summary>
        public float HeaderHeight { get; set; }

        /// <summary>
        /// Gets / Sets the header table.
        /// </summary>
        public PdfPTable HeaderTable { get; set; }



        /// <summary>
        /// Gets / Sets the total height of the footer
        /// </summary>
        public float FooterHeight { get; set; }

        /// <summary>
        /// Gets / Sets the footer table
        /// </summary>
        public PdfPTable FooterTable { get; set; }


        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        // METHODS
        //---------------------------------------------------------------------
        #region internal abstract void WriteData(Document _PdfDocument, PdfWriter pdfWriter);
        protected ReportBase() { }
        /// <summary>
        /// Subclasses write the report body into the opened document here.
        /// </summary>
        internal abstract void WriteData(Document _PdfDocument, PdfWriter pdfWriter);
        #endregion

        #region internal abstract PdfPTable CreateHeaderTable(Document _PdfDocument, PdfWriter pdfWriter);
        /// <summary>
        /// May return null for no header; StartDocument then records a header height of zero and
        /// WriteHeader draws nothing.
        /// </summary>
        internal abstract PdfPTable CreateHeaderTable(Document _PdfDocument, PdfWriter pdfWriter);
        #endregion

        #region internal abstract PdfPTable CreateFooterTable(Document _PdfDocument, PdfWriter pdfWriter);
        /// <summary>
        /// Null is allowed here too, giving a footer height of zero and no footer output.
        /// </summary>
        internal abstract PdfPTable CreateFooterTable(Document _PdfDocument, PdfWriter pdfWriter);
        #endregion

        #region public void StartDocument(Document _PdfDocument, PdfWriter pdfWriter)
        public void StartDocument(Document _PdfDocument, PdfWriter pdfWriter)
        {
            // Page size and margins are set before Open and NewPage because iTextSharp applies
            // them when the next page begins, so they take effect on the page this report starts
            // on.
            _PdfDocument.SetPageSize(this.PageSize);
            _PdfDocument.SetMargins(this.MarginLeft, this.MarginRight, this.MarginTop, this.MarginBottom);

            //Open the document
            bool documentWasClosed = !_PdfDocument.IsOpen();
            // Only a closed document is opened, which lets several reports be written in sequence
            // into one document that is already open.
            if (documentWasClosed) _PdfDocument.Open();

            //Start a new page if the document has just been opened or the parameter is set
            if (documentWasClosed || this.StartOnNewPage) _PdfDocument.NewPage();

            // The tables are built after any page break so the subclass works against the page
            // this report starts on, and their heights are cached for the write methods.
            this.HeaderTable = this.CreateHeaderTable(_PdfDocument, pdfWriter);
            this.HeaderHeight = (this.HeaderTable != null ? HeaderTable.TotalHeight : 0);
            
            this.FooterTable = this.CreateFooterTable(_PdfDocument, pdfWriter);
            this.FooterHeight = (this.FooterTable != null ? FooterTable.TotalHeight : 0);
        }
        #endregion

        #region public string TrimTextToFit(ref string text, BaseFont font, float fontSize, float width, bool recursiveCall)
        /// <summary>
        /// Trim text to fit a specific width
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="fontSize"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public string TrimTextToFit(ref string text, BaseFont font, float fontSize, float width, bool recursiveCall)
        {
            // Ensure that text has a value
            text = (text != null ? text : "");

            // get the width of the text
            float textWidth = font.GetWidthPoint(text, fontSize);

            // If this is a recursive call add the placeholder dots width because the string will
            // be trimmed on the way out
            float dotsWidth = (recursiveCall ? (textWidth + font.GetWidthPoint("..", fontSize)) : textWidth);

            // if this is wider than the allotted size, trim the end
            if (dotsWidth > width && text.Length > 1)
            {
                // I don't know exactly why this is necessary but it seems to not quite trim the string
                // as much as it should without removing an extra two characters
                text = text.Substring(0, text.Length - 2);

                //Recursively call this function 
                this.TrimTextToFit(ref text, font, fontSize, width, true);
            }
            else if (recursiveCall) text = (text + "..");

            // Because text is passed by ref, the trimmed and dotted value set in the deepest
            // recursive call is what this outer call returns, and the recursive call's own return
            // value is not used. Example: with a width of 50 and a text width of 70, two
            // characters are cut and the check repeats with the width of ".." added, until the
            // text fits or one character remains, and ".." is then appended. Null becomes an empty
            // string, and text that already fits is returned unchanged.
            return text;
        }

        #endregion

        #region public static PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase)
        /// <summary>
        /// Builds a cell holding the phrase and copies the template's styling onto it, so many
        /// cells can share one look defined in a single template.
        /// </summary>
        public static PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase)
        {
            PdfPCell cell = new PdfPCell(phrase);
            HandleCellProperties(cellTemplate, cell);
            return cell;
        }
        #endregion

        #region public static PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase, int ColSpan)
        /// <summary>
        /// Reuses the phrase overload for content and styling, then spans the cell over ColSpan
        /// columns of the table.
        /// </summary>
        public static PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase, int ColSpan)
        {
            PdfPCell cell = ReportBase.CreateNewCell(cellTemplate, phrase);
            cell.Colspan = ColSpan;
            return cell;
        }
        #endregion

        #region public static PdfPCell CreateNewCell(PdfPCell cellTemplate, Image image)
        public static PdfPCell CreateNewCell(PdfPCell cellTemplate, Image image)
        {
            PdfPCell cell = new PdfPCell(image);
            HandleCellProperties(cellTemplate, cell);
            return cell;
        }
        #endregion

        #region public static PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPCell pdfPCell)
        /// <summary>
        /// The new cell starts as a copy of pdfPCell, and the template's copied properties then
        /// overwrite the matching values of that copy.
        /// </summary>
        public static PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPCell pdfPCell)
        {
            PdfPCell cell = new PdfPCell(pdfPCell);
            HandleCellProperties(cellTemplate, cell);
            return cell;
        }
        #endregion
        #region public static PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPTable pdfPTable)
        /// <summary>
        /// Nests a whole table inside one cell, styled like the template.
        /// </summary>
        public static PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPTable pdfPTable)
        {
            PdfPCell cell = new PdfPCell(pdfPTable);
            HandleCellProperties(cellTemplate, cell);
            return cell;
        }
        #endregion


        #region public static Paragraph CreateNewParagraph(string text) 
        /// <summary>
        /// The font is looked up by name through FontFactory at the given size.
        /// </summary>
        public static Paragraph CreateNewParagraph(string text, string fontName, float fontSize)
        {
            Paragraph paragraph = new Paragraph(text, FontFactory.GetFont(fontName, fontSize));
            return paragraph;
        }
        #endregion


        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        // HELPER METHODS
        //---------------------------------------------------------------------
        #region private static void HandleCellProperties(PdfPCell cellTemplate, PdfPCell cell)
        private static void HandleCellProperties(PdfPCell cellTemplate, PdfPCell cell)
        {
            //Handle cell properties
            cell.BackgroundColor = cellTemplate.BackgroundColor;
            // Only the properties set in this method are copied; borders and all other template
            // settings keep the new cell's own values.
            cell.HorizontalAlignment = cellTemplate.HorizontalAlignment;
            cell.NoWrap = cellTemplate.NoWrap;
            cell.PaddingBottom = cellTemplate.PaddingBottom;
            cell.PaddingLeft = cellTemplate.PaddingLeft;
            cell.PaddingRight = cellTemplate.PaddingRight;
            cell.PaddingTop = cellTemplate.PaddingTop;
            cell.Rotation = cellTemplate.Rotation;
            cell.RunDirection = cellTemplate.RunDirection;
            cell.SpaceCharRatio = cellTemplate.SpaceCharRatio;
            cell.UseBorderPadding = cellTemplate.UseBorderPadding;
            cell.VerticalAlignment = cellTemplate.VerticalAlignment;
        }
        #endregion


        /// <summary>
        /// Draws all header rows (0 to -1 means through the last row) with the table's top edge on
        /// the top margin line, so the table extends downward from there. Example: a page height of
        /// 842 and a top margin of 36 put the top edge at y 806.
        /// </summary>
        internal void WriteHeader(Document _PdfDocument, PdfWriter pdfWriter)
        {
            if (this.HeaderTable != null)
                this.HeaderTable.WriteSelectedRows(0, -1, _PdfDocument.LeftMargin, 
                                                   (_PdfDocument.PageSize.Height - _PdfDocument.TopMargin), 
                                                    pdfWriter.DirectContent);
        }

        /// <summary>
        /// The top edge is placed FooterHeight above the bottom margin so that the last row ends on
        /// the margin line. Example: a bottom margin of 36 and a footer height of 20 give a top
        /// edge at y 56, with rows drawn down to 36.
        /// </summary>
        internal void WriteFooter(Document _PdfDocument, PdfWriter pdfWriter)
        {
            if (this.FooterTable != null)
                this.FooterTable.WriteSelectedRows(0, -1, _PdfDocument.LeftMargin, 
                                                  (_PdfDocument.BottomMargin + FooterHeight), 
                                                   pdfWriter.DirectContent);
        }
    }
}
