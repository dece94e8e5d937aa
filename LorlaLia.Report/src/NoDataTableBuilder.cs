/*
 * Builds a one-column, full-width table whose only content is a bold 12-point message saying there
 * is no data to display. The font comes from the Arial font factory. The run direction follows the
 * right-to-left text setting, so the message lays out correctly in either direction. The table is
 * returned to the caller for placement.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Report {
    public class NoDataTableBuilder : INoDataTableBuilder {
        private readonly IRightToLeftText      rightToLeftText;
        private readonly IArialFontFactory     arialFontFactory;

        public NoDataTableBuilder(IRightToLeftText rightToLeftText, IArialFontFactory arialFontFactory) {
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
        }

        public PdfPTable Build() {
            var baseFont   = arialFontFactory.Get();
            var smallFont  = new Font(baseFont, 8);
            var normalFont = new Font(baseFont, 12, Font.BOLD);

            var tableLayoutTable = new PdfPTable(1);

            // A single relative width of 100 gives the one column all of the table width.
            tableLayoutTable.SetWidths(new float[] { 100 });

            tableLayoutTable.WidthPercentage = 100;
            tableLayoutTable.HeaderRows = 0;
            // These default cell settings apply to cells that are added from a phrase, so the
            // message is centered, top-aligned, borderless and unpadded.
            tableLayoutTable.DefaultCell.Padding = 0f;
            tableLayoutTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tableLayoutTable.DefaultCell.VerticalAlignment = Element.ALIGN_TOP;
            tableLayoutTable.DefaultCell.BorderWidth = 0;
            tableLayoutTable.DefaultCell.BorderWidthBottom = 0;
            tableLayoutTable.DefaultCell.BorderColor = new BaseColor(0, 0, 0);
            tableLayoutTable.DefaultCell.NoWrap = false;

            tableLayoutTable.RunDirection = rightToLeftText.RunDirection;

            var tableLayoutCell = new PdfPCell(new Phrase("", smallFont));
            tableLayoutCell.Border = 0;
            tableLayoutCell.BorderWidth = 0;
            // Adding a Phrase builds the cell from DefaultCell, which applies the settings above.
            tableLayoutTable.AddCell( new Phrase(Resources.NoDataToDisplay,normalFont));

            return tableLayoutTable;
        }
    }
}
