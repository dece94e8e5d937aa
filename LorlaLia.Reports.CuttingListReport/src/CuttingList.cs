/*
 * Builds a portrait A4 cutting-list PDF with iTextSharp: a header block first, then one
 * eight-column table for each optimized material listing its placed panels. The constructor stores
 * its dependencies, fixes page size, margins and orientation on the base report's Settings, and
 * creates a HeaderTableBuilder that shares the same table, cell and phrase factories.
 * GenerateContents is the entry point: it derives all fonts from one Arial base font, adds the
 * header table, then calls GenerateRow for each material optimization. The right-to-left flag is
 * passed to every table the factory creates, and it also decides the order of paired cells within
 * each panel row.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Languages.Properties;
using Rectangle = iTextSharp.text.Rectangle;

namespace LorlaLia.Reports.CuttingListReport
{
	public partial class CuttingList : Report.Report
	{
		// Page margins in points: 25 mm and 20 mm at 72 points to the inch.
		private const float WIDTH_25MM = 25f * 72f / 25.4f;
		private const float WIDTH_20MM = 20f * 72f / 25.4f;

		// Font sizes in points: the title, the header text, and the base of the table text.
		private const float BoldFontSize = 14f;
		private const float NormalFontSize = 10f;
		/// <summary>
		/// GenerateContents draws panel rows at FontSize - 2, so 10 - 2 gives 8 points.
		/// </summary>
		private const float FontSize = 10f;

		private readonly IJob _job;
		private readonly IPageSizeFactory _pageSizeFactory;

		private readonly IRightToLeftText _rightToLeftText;
		private readonly IArialFontFactory _arialFontFactory;

		private readonly IPhraseFactory _phraseFactory;
		private readonly IPdfCellFactory _pdfCellFactory;
		private readonly IPdfTableFactory _pdfTableFactory;
		private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
		/// <summary>
		/// Built at the end of the constructor from the same dependencies, so the header and the
		/// material tables share cell and phrase creation.
		/// </summary>
		private readonly HeaderTableBuilder _headerTableBuilder;
		private readonly IPdfCellExtensions _pdfCellExtensions;
		private readonly ICuttingListReportDataGenerator _cuttingListReportDataGenerator;
		private readonly IConvertMeasurementToText _converter;
		private readonly ISettingsLocalization _settingsLocalization;

		public CuttingList(IJob job, IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory, IReportSectionHeaderBuilder reportSectionHeaderBuilder, IReportSectionFooterBuilder reportSectionFooterBuilder, IRightToLeftText rightToLeftText, IArialFontFactory arialFontFactory, IPhraseFactory phraseFactory, IPdfCellFactory pdfCellFactory, IPdfTableFactory pdfTableFactory, IProcessedJobResultsHolder processedJobResultsHolder, IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization, IPdfCellExtensions pdfCellExtensions, ICuttingListReportDataGenerator cuttingListReportDataGenerator)
			: base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
		{
			_pdfCellExtensions = pdfCellExtensions;
			_cuttingListReportDataGenerator = cuttingListReportDataGenerator;
			_job = job;
			_pageSizeFactory = pageSizeFactory;
			_rightToLeftText = rightToLeftText;
			_arialFontFactory = arialFontFactory;
			_phraseFactory = phraseFactory;
			_pdfCellFactory = pdfCellFactory;
			_pdfTableFactory = pdfTableFactory;
			_processedJobResultsHolder = processedJobResultsHolder;
			_converter = convertMeasurementToText;
			_settingsLocalization = settingsLocalization;

			// These calls read _pageSizeFactory and write Settings, so they run only after the
			// fields are assigned.
			SetPageSize();
			// About 70.87 points for the top, left and right sides and 56.69 points for the
			// bottom.
			SetPageMargin(WIDTH_25MM, WIDTH_20MM);
			SetPageOrientation();

			_headerTableBuilder = new HeaderTableBuilder(_pdfTableFactory, _rightToLeftText, _pdfCellFactory,
				_phraseFactory, pdfCellExtensions, cuttingListReportDataGenerator);
		}

		private void SetPageOrientation()
		{
			Settings.Orientation = PageOrientation.Portrait;
		}

		/// <summary>
		/// The top margin is reused for the left and right sides, so only the bottom margin can
		/// differ.
		/// </summary>
		private void SetPageMargin(float topMargin, float bottomMargin)
		{
			Settings.Margin.Bottom = bottomMargin;
			Settings.Margin.Top = topMargin;
			Settings.Margin.Left = topMargin;
			Settings.Margin.Right = topMargin;
		}

		private void SetPageSize()
		{
			Settings.PageSize = _pageSizeFactory.CreateA4();
		}

		/// <summary>
		/// Looks up a used sheet material whose name matches title case-insensitively and prints
		/// that material's stored name, so its casing wins; with no match the cell is blank. Four
		/// caption cells follow: "#", Qty, Length and Width. All five cells have no left or bottom
		/// border and a border width of 5 on each side. GenerateRow then adds a three-column empty
		/// cell, so 5 + 3 fills the eight-column row.
		/// </summary>
		private void AddCurrentCell(Font phraseFont, string title, int align, PdfPTable mainTable)
		{
			var output = _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(x => string.Equals(x.Name, title, StringComparison.OrdinalIgnoreCase));
			var text = (output != null) ? output.Name : "";

			var phrase = _phraseFactory.Create(text, phraseFont);
			var cell = new PdfPCell(phrase);
			cell.HorizontalAlignment = align;
			cell.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			cell.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(cell, 5f, 5f, 5f, 5f);

			Phrase phrase1 = _phraseFactory.Create("#", phraseFont);
			var cell1 = new PdfPCell(phrase1);
			cell1.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			cell1.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell1.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			cell1.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(cell1, 5f, 5f, 5f, 5f);

			Phrase phrase2 = _phraseFactory.Create(Resources.Qty, phraseFont);
			var cell2 = new PdfPCell(phrase2);
			cell2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
			cell2.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell2.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			cell2.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(cell2, 5f, 5f, 5f, 5f);

			Phrase phrase3 = _phraseFactory.Create(Resources.Length, phraseFont);
			var cell3 = new PdfPCell(phrase3);
			cell3.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			cell3.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell3.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			cell3.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(cell3, 5f, 5f, 5f, 5f);

			Phrase phrase4 = _phraseFactory.Create(Resources.Width, phraseFont);
			var cell4 = new PdfPCell(phrase4);
			cell4.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			cell4.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell4.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			cell4.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(cell4, 5f, 5f, 5f, 5f);

			mainTable.AddCell(cell);
			mainTable.AddCell(cell1);
			mainTable.AddCell(cell2);
			mainTable.AddCell(cell3);
			mainTable.AddCell(cell4);
		}

		/// <summary>
		/// Adds two plain phrases, so both cells take the table's default cell settings. When
		/// TextLeftToRight is false the label cell comes first; otherwise the value cell comes
		/// first.
		/// </summary>
		private void AddLabelAndValueCells(Font phraseFont, PdfPTable mainTable,
			string labelCellContent, string valueCellContent)
		{
			if (!_rightToLeftText.TextLeftToRight)
			{
				mainTable.AddCell(_phraseFactory.Create(labelCellContent, phraseFont));
				mainTable.AddCell(_phraseFactory.Create(valueCellContent, phraseFont));
			}
			else
			{
				mainTable.AddCell(_phraseFactory.Create(valueCellContent, phraseFont));
				mainTable.AddCell(_phraseFactory.Create(labelCellContent, phraseFont));
			}
		}

		/// <summary>
		/// Fills exactly one eight-column row: four styled cells, then two pairs from
		/// AddLabelAndValueCells. Unlike the caption cells, these cells turn the bottom border on,
		/// so each panel row is ruled off from the next.
		/// </summary>
		private void AddMainTableRow(Font phraseFont, PdfPTable mainTable,
			MainTableRow mainTableRow)
		{
			var valueCell = new PdfPCell(_phraseFactory.Create(mainTableRow.PanelName, phraseFont));
			valueCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			valueCell.DisableBorderSide(Rectangle.LEFT_BORDER);
			valueCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			valueCell.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(valueCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(valueCell, 5f, 5f, 5f, 5f);

			var countCell = new PdfPCell(_phraseFactory.Create(mainTableRow.PanelQuantity.ToString(), phraseFont));
			countCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
			countCell.DisableBorderSide(Rectangle.LEFT_BORDER);
			countCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			countCell.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(countCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(countCell, 5f, 5f, 5f, 5f);

			var lengthCell = new PdfPCell(_phraseFactory.Create(mainTableRow.ConvertedLength, phraseFont));
			lengthCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			lengthCell.DisableBorderSide(Rectangle.LEFT_BORDER);
			lengthCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			lengthCell.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(lengthCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(lengthCell, 5f, 5f, 5f, 5f);

			var widthCell = new PdfPCell(_phraseFactory
				.Create(mainTableRow.ConvertedWidth, phraseFont));
			widthCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			widthCell.DisableBorderSide(Rectangle.LEFT_BORDER);
			widthCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
			widthCell.UseVariableBorders = true;
			_pdfCellExtensions.SetBorderWidth(widthCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(widthCell, 5f, 5f, 5f, 5f);

			// Cells are added in the order name, width, length, quantity, which sets their column
			// positions.
			mainTable.AddCell(valueCell);
			mainTable.AddCell(widthCell);
			mainTable.AddCell(lengthCell);
			mainTable.AddCell(countCell);

			// The first pair holds the length and width before edging. The second pair holds the
			// edging description and the panel notes.
			AddLabelAndValueCells(phraseFont, mainTable, mainTableRow.ConvertedLengthBeforeEdging, mainTableRow.ConvertedWidthBeforeEdging);
			AddLabelAndValueCells(phraseFont, mainTable, mainTableRow.EdgingDescription, mainTableRow.PanelNotes);
		}

		/// <summary>
		/// Wraps the header table from HeaderTableBuilder in a single full-width cell of a
		/// one-column table. This lets the header take the same width, spacing and right-to-left
		/// setting as the material tables below it.
		/// </summary>
		private PdfPTable CreateMainTable(Font fontTitle, Font textFont)
		{
			var mainTable = _pdfTableFactory
				.Create(1, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float>
				{
					100f
				});
			mainTable.WidthPercentage = 100f;
			mainTable.HorizontalAlignment = Element.ALIGN_LEFT;
			mainTable.SpacingAfter = 6f;

			var headerHolderTable = _headerTableBuilder.BuildTable(_job, _processedJobResultsHolder, fontTitle,
				textFont);
			var headerHolderCell = new PdfPCell(headerHolderTable);
			headerHolderCell.Colspan = 1;
			// Assigning Border replaces all border flags, so only the top edge is drawn.
			headerHolderCell.Border = Rectangle.TOP_BORDER;
			_pdfCellExtensions.SetPadding(headerHolderCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(headerHolderCell, 5f, 5f, 5f, 5f);

			mainTable.AddCell(headerHolderCell);
			return mainTable;
		}

		/// <summary>
		/// Fills the rest of a row with one blank spanning cell. For example, GenerateRow passes 3
		/// after the five caption cells.
		/// </summary>
		private PdfPCell CreateEmptyCell(int columnSpan)
		{
			var cell = new PdfPCell(_phraseFactory.Create(string.Empty));
			cell.HorizontalAlignment = Rectangle.ALIGN_RIGHT;
			cell.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell.Colspan = columnSpan;
			cell.UseVariableBorders = true;
			return cell;
		}

		/// <summary>
		/// Built through the cell factory instead of a phrase. It closes the footer row: 2 columns
		/// of quantity cell plus 6 here gives 8.
		/// </summary>
		private PdfPCell CreatePlaceholderCell(int columnSpan)
		{
			var cell = _pdfCellFactory.Create("");
			cell.Colspan = columnSpan;
			cell.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell.UseVariableBorders = true;
			return cell;
		}

		/// <summary>
		/// Spans two columns and adds no content here. The left, right and bottom sides are
		/// switched off.
		/// </summary>
		private PdfPCell CreateQuantityFooterCell()
		{
			var cell = _pdfCellFactory.CreateDefaultCell();
			cell.Colspan = 2;
			cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
			cell.UseVariableBorders = true;
			cell.DisableBorderSide(Rectangle.LEFT_BORDER);
			cell.DisableBorderSide(Rectangle.RIGHT_BORDER);
			cell.DisableBorderSide(Rectangle.BOTTOM_BORDER);
			return cell;
		}

		/// <summary>
		/// One material's table: the material's name and the column captions, then a row for each
		/// of its placed panels, closed by the quantity footer. Every row spans the eight columns
		/// of a panel row.
		/// </summary>
		private PdfPTable GenerateRow(Font titleFont, Font phraseFont, IEnumerable<IOptimizedPanel> optimizedPanels, string materialUid)
		{
			// The relative widths add up to 100, so each number is that column's share of the page
			// width in percent, with the narrowest column at 6.
			var table = _pdfTableFactory.Create(8, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight,
				new List<float> { 20f, 10f, 10f, 6f, 10f, 10f, 20f, 14f });
			table.WidthPercentage = 100f;
			table.SpacingAfter = 6f;

			// The UID is matched exactly. When no material matches, an empty title is passed, and
			// AddCurrentCell then looks the material up again by name.
			var material = _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(x => x.UID == materialUid);
			AddCurrentCell(titleFont, material == null ? "" : material.Name, PdfPCell.ALIGN_LEFT, table);
			table.AddCell(CreateEmptyCell(3));

			// The data generator turns the placed panels into rows. Each row adds eight cells, so
			// the footer that follows always starts on a fresh row.
			foreach (var mainTableRow in _cuttingListReportDataGenerator.GetMainTableRows(optimizedPanels, _processedJobResultsHolder))
			{
				AddMainTableRow(phraseFont, table, mainTableRow);
			}

			table.AddCell(CreateQuantityFooterCell());
			table.AddCell(CreatePlaceholderCell(6));
			return table;
		}

		/// <summary>
		/// Fonts are built here rather than in the constructor and passed down to every builder
		/// method. The title uses 14 points, header text 10 points, and panel rows 8 points.
		/// </summary>
		protected override void GenerateContents(Document document, PdfWriter writer)
		{
			var baseFont = _arialFontFactory.Get();
			var fontTitle = new Font(baseFont, BoldFontSize);
			var textFont = new Font(baseFont, NormalFontSize, 0);
			var fontPhrase = new Font(baseFont, FontSize - 2, 0);
			var mainTable = CreateMainTable(fontTitle, textFont);
			// Added before the loop, so the header always comes before any material table in the
			// document.
			document.Add(mainTable);

			// Adds one table per optimization entry in the holder's own order. Two entries with
			// the same material UID would produce two tables.
			foreach (var item in _processedJobResultsHolder.OptimizationsPerMaterial)
			{
				var materialInfo = item.MaterialUid;
				var optimizedPanels = item.PlacedPieces;
				var pdfPTable = GenerateRow(fontTitle, fontPhrase, optimizedPanels, materialInfo);
				document.Add(pdfPTable);
			}
		}
	}
}
