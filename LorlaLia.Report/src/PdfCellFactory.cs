/*
 * Creates PdfPCells for report tables. Create wraps text through the phrase factory. The
 * CreateNewCell overloads build a cell around a phrase, image, cell or table, then copy layout
 * settings from a template cell so related cells look alike. The two default-cell methods return
 * preset borderless, unpadded cells that can serve as such templates.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class PdfCellFactory : IPdfCellFactory {
        private readonly IRightToLeftText rightToLeftText;
        private readonly IPhraseFactory phraseFactory;

        public PdfCellFactory(IPhraseFactory phraseFactory, IRightToLeftText rightToLeftText) {
            this.rightToLeftText = rightToLeftText;
            this.phraseFactory = phraseFactory;
        }

        public PdfPCell Create(string text){
            return new PdfPCell(phraseFactory.Create(text));
        }

        /// <summary>
        /// Copies background, alignment, wrapping, padding, rotation, run direction, character
        /// spacing ratio and border-padding settings. Border widths, border colors and column span
        /// are not copied, so they keep the new cell's own values.
        /// </summary>
        private static void CopyCommonPropertiesFromTemplate(PdfPCell cellTemplate, PdfPCell newCell) {
            newCell.BackgroundColor = cellTemplate.BackgroundColor;
            newCell.HorizontalAlignment = cellTemplate.HorizontalAlignment;
            newCell.NoWrap = cellTemplate.NoWrap;
            newCell.PaddingBottom = cellTemplate.PaddingBottom;
            newCell.PaddingLeft = cellTemplate.PaddingLeft;
            newCell.PaddingRight = cellTemplate.PaddingRight;
            newCell.PaddingTop = cellTemplate.PaddingTop;
            newCell.Rotation = cellTemplate.Rotation;
            newCell.RunDirection = cellTemplate.RunDirection;
            newCell.SpaceCharRatio = cellTemplate.SpaceCharRatio;
            newCell.UseBorderPadding = cellTemplate.UseBorderPadding;
            newCell.VerticalAlignment = cellTemplate.VerticalAlignment;
        }

        public PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase) {
            var returnCell = new PdfPCell(phrase);
        
            CopyCommonPropertiesFromTemplate(cellTemplate,returnCell);

            return returnCell;
        }

        public PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase, int ColSpan)
        {
            var returnCell = CreateNewCell(cellTemplate,phrase);
            // The column span is set after the template copy, so it sits on top of the template's
            // other settings.
            returnCell.Colspan = ColSpan;
            return returnCell;
        }

        public PdfPCell CreateNewCell(PdfPCell cellTemplate, Image image) {
            var returnCell = new PdfPCell(image);

            CopyCommonPropertiesFromTemplate(cellTemplate,returnCell);

            return returnCell;
        }

        public PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPCell pdfPCell) {
            // The iText copy constructor copies the given cell, and the template then overrides
            // the shared layout properties.
            var returnCell = new PdfPCell(pdfPCell);

            CopyCommonPropertiesFromTemplate(cellTemplate,returnCell);

            return returnCell;
        }

        public PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPTable pdfPTable) {
            var returnCell = new PdfPCell(pdfPTable);

            CopyCommonPropertiesFromTemplate(cellTemplate,returnCell);

            return returnCell;
        }

        public PdfPCell CreateDefaultCell() {
            var pdfPCell = new PdfPCell();
            pdfPCell.Padding = 0;
            pdfPCell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdfPCell.BorderWidth = 0;
            pdfPCell.BorderWidthBottom = 0;
            pdfPCell.BorderColor = new BaseColor(0, 0, 0);
            // NoWrap is on only for left-to-right text, so right-to-left content in these cells
            // can wrap.
            pdfPCell.NoWrap = rightToLeftText.TextLeftToRight;

            return pdfPCell;
        }

        /// <summary>
        /// Unlike CreateDefaultCell, this cell is centered and top-aligned and leaves NoWrap at its
        /// default, whatever the text direction.
        /// </summary>
        public PdfPCell CreateDefaultCell2() {
            var pdfPCell = new PdfPCell {
                Padding = 0,
                HorizontalAlignment = Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_TOP,
                BorderWidth = 0,
                BorderWidthBottom = 0,
                BorderColor = new BaseColor(0, 0, 0)
            };

            return pdfPCell;
        }
    }
}
