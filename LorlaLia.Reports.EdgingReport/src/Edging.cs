namespace LorlaLia.Reports.EdgingReport
{
	using System.Collections.Generic;
	using System.Linq;

	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using InputItems.Interfaces;

	public partial class Edging
	{
		/// <summary>
		/// Under a header row of the first row's column headers, one row per distinct item row, with
		/// the quantities of equal rows added up; a grey rule closes each row. A job without edging
		/// gets an empty table.
		/// </summary>
		private PdfPTable CreateContentTableWithContent(Font headerFont, Font contentFont, IEnumerable<IJobInputItem> edgingItems, IEnumerable<IJobInputItem> purchasedItems)
		{
			var rows = GetReportSectionSettings(edgingItems, purchasedItems).Values.ToList();
			if (rows.Count == 0)
			{
				return _PdfTableFactory.Create(1);
			}

			var table = _PdfTableFactory.Create(rows[0].Count(), _PdfCellFactory.CreateDefaultCell(), _RightToLeftText.TextLeftToRight, rows[0].Select(column => column.HeaderWidth));
			table.WidthPercentage = 100;
			AddContentTableCell(rows[0], headerFont, table);
			table.HeaderRows = 1;

			foreach (var row in rows)
			{
				foreach (var column in row)
				{
					table.AddCell(_PhraseFactory.Create(column.Value, contentFont));
				}

				table.AddCell(AddHorizontalMergeCell());
			}

			return table;
		}
	}
}
