/*
 * Builds WPF FlowDocument objects for printing: a fixed sample document and a table of input
 * pieces. PrintInputList sets up a bordered table, adds fixed-width columns through
 * CreateTableColumns, then calls CreateTableHeader for the header names and again for each piece,
 * so every row sits in its own single-row group. Each call returns a new document and shares no
 * state.
 */
using System;
using System.Collections.Generic;
using Optimize;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace LorlaLia.Classes
{
	public static class PrintFlowReports
	{
		/// <summary>
		/// Returns a sample document with a bold-led paragraph, a 300-item list and a one-cell
		/// table on a red background.
		/// </summary>
		public static FlowDocument PrintTest()
		{
			var fdoc = new FlowDocument();
		  var para1 = new Paragraph();
      para1.Inlines.Add(new Bold(new Run(".NET Framework")));
      para1.Inlines.Add(new Run(" is a software framework that can be installed on computers"));

      var para2 = new List();
      // Each pass adds three list items, so 100 passes give 300 entries.
      for (int i = 0; i < 100; i++)
			{
				var a = new Paragraph(new Run("XXXXXXXXXXXXXX Test 1"));
				var b = new Paragraph(new Run(" XXXXXXXXXXXXXX Test 1"));
				var c = new Paragraph(new Run("XXXXXXXXXXXXXX Test 1"));
				para2.ListItems.Add(new ListItem(a));
				para2.ListItems.Add(new ListItem(b));
				para2.ListItems.Add(new ListItem(c));
			}
			fdoc.Blocks.Add(para1);
			fdoc.Blocks.Add(para2);

			//Try a table
			Table table = new Table();
			TableRow tr = new TableRow();

			TableRowGroup trg = new TableRowGroup();

			TableCell tc = new TableCell();
			Paragraph p = new Paragraph(new Run("XXXXXXXXXXXXXX Test 1"));
			tc.Blocks.Add(p);

			// The row joins its group before it gets its cell; both are references, so the cell
			// still shows in the table.
			trg.Rows.Add(tr);
			tr.Cells.Add(tc);

			table.RowGroups.Add(trg);
			table.Background = Brushes.Red;
			fdoc.Blocks.Add(table);

			return fdoc;
		}

		/// <summary>
		/// Builds a group holding one row with one cell per string, in order, each with a half-unit
		/// black border and no padding; an empty list gives a row with no cells.
		/// </summary>
		static TableRowGroup CreateTableHeader(List<string> columnNames, bool isHeader)
		{
			var retVal = new TableRowGroup();
			var theRow = new TableRow();

			for (int i = 0; i < columnNames.Count; i++)
			{
				String columnName = columnNames[i];
				var thePadding = new Thickness(.5, .5, .5, .5);
				var theCell = new TableCell();
				var theContent = new Paragraph(new Run(columnName));
				theCell.BorderThickness = thePadding;
				theCell.BorderBrush = Brushes.Black;
				theCell.Padding = new Thickness(0);
				theCell.Blocks.Add(theContent);
				theRow.Cells.Add(theCell);
			}
			retVal.Rows.Add(theRow);
			return retVal;
		}

		private static void CreateTableColumns(Table theTable, List<GridLength> columnWidths)
		{
			for (var i = 0; i < columnWidths.Count; i++)
			{
				var theColumn = new TableColumn();
				theColumn.Width = columnWidths[i];
				theTable.Columns.Add(theColumn);
			}
		}

		public static FlowDocument PrintInputList(ObservableCollection<InputPiece> inputPieces)
		{
			var myFlowDoc = new FlowDocument();

			var theTable = new Table();
			// Zero cell spacing lets cell borders meet each other and the table border.
			theTable.CellSpacing = 0;
			theTable.BorderThickness = new Thickness(.5);
			theTable.BorderBrush = Brushes.Black;

			//Set the column widths
			var columnWidths = new List<GridLength> { new GridLength(60), new GridLength(60), new GridLength(40) };
			CreateTableColumns(theTable, columnWidths);

			//Create the header
			var theHeader = new List<string> { "HEIGHT", "WIDTH", "QTY" };
			theTable.RowGroups.Add(CreateTableHeader(theHeader, true));

			// An empty collection yields a table with only the header row.
			foreach (var piece in inputPieces)
			{
				var theCells = new List<string> { piece.Height.ToString(), piece.Width.ToString(), piece.Quantity.ToString() };
				theTable.RowGroups.Add(CreateTableHeader(theCells, false));
			}
			myFlowDoc.Blocks.Add(theTable);
			return myFlowDoc;
		}
	}
}
