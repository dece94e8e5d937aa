/*
 * Builds iTextSharp tables, either bare with only a column count or set up from a template cell, a
 * run direction and column widths. The second overload copies a fixed set of alignment, padding,
 * border and wrapping values from the template onto the table's default cell, so cells added later
 * without their own style take them on.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
	public class PdfTableFactory : IPdfTableFactory
	{
		public PdfPTable Create(int numberOfColumns)
		{
			return new PdfPTable(numberOfColumns);
		}

		public PdfPTable Create(int numberOfColumns, PdfPCell defaultCell, bool runLeftToRight, IEnumerable<float> columnWidthPercentages)
		{
			PdfPTable pdfPTable = new PdfPTable(numberOfColumns);
			// In iTextSharp, run direction 2 is left-to-right and 3 is right-to-left.
			pdfPTable.RunDirection = (runLeftToRight ? 2 : 3);
			// For right-to-left tables the widths are reversed, so {20, 80} becomes {80, 20}; the
			// number of widths must match numberOfColumns.
			pdfPTable.SetWidths(runLeftToRight ? columnWidthPercentages.ToArray() : columnWidthPercentages.Reverse().ToArray());
			// Only the properties below are copied; any other setting on defaultCell, such as
			// vertical alignment or background, is not carried over.
			pdfPTable.DefaultCell.HorizontalAlignment = defaultCell.HorizontalAlignment;
			pdfPTable.DefaultCell.PaddingBottom = defaultCell.PaddingBottom;
			pdfPTable.DefaultCell.PaddingTop = defaultCell.PaddingTop;
			pdfPTable.DefaultCell.PaddingLeft = defaultCell.PaddingLeft;
			pdfPTable.DefaultCell.PaddingRight = defaultCell.PaddingRight;
			pdfPTable.DefaultCell.BorderWidthRight = defaultCell.BorderWidthRight;
			pdfPTable.DefaultCell.BorderWidthLeft = defaultCell.BorderWidthLeft;
			pdfPTable.DefaultCell.BorderWidthBottom = defaultCell.BorderWidthBottom;
			pdfPTable.DefaultCell.BorderWidthTop = defaultCell.BorderWidthTop;
			pdfPTable.DefaultCell.BorderColor = defaultCell.BorderColor;
			pdfPTable.DefaultCell.NoWrap = defaultCell.NoWrap;
			return pdfPTable;
		}
	}
}
