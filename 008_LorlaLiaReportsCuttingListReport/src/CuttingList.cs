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
using System.Collections.Generic;
using System.Linq;
using Optimize.Interfaces;
using Rectangle = iTextSharp.text.Rectangle;

namespace LorlaLia.Reports.CuttingListReport
{
	public partial class CuttingList : Report.Report
	{
		private readonly IJob _job;
		private readonly IPageSizeFactory _pageSizeFactory;

		private readonly IRightToLeftText _rightToLeftText;
		private readonly IArialFontFactory _arialFontFactory;

		private readonly IPhraseFactory _phraseFactory;
		private readonly IPdfCellFactory _pdfCellFactory;
		private readonly IPdfTableFactory _pdfTableFactory;
		private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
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

			// Page size must be set before orientation and margins so they apply to the page this
			// report uses.
			SetPageSize();
			SetPageMargin(WIDTH_25MM, WIDTH_20MM);
			SetPageOrientation();

			// Right-to-left is switched on here, in the constructor, before any content is
			// generated. Tables built later read _rightToLeftText.IsEnabled() and pick up the
			// mirrored direction.
			if (_settingsLocalization.IsCurrentLanguageRtl())
				_rightToLeftText.EnableRightToLeftInPdfDocument(this, true);

			// The header builder gets the same right-to-left and cell helpers, so the header block
			// follows the same direction and styling as the material tables.
			_headerTableBuilder = new HeaderTableBuilder(_pdfTableFactory, _rightToLeftText, _pdfCellFactory,
				_phraseFactory, pdfCellExtensions, cuttingListReportDataGenerator);
		}

		private void SetPageOrientation()
		{
			PageOrientation = PageOrientation.Portrait;
		}

		/// <summary>
		/// Only top and bottom are parameters. Left and right reuse the top value, so the call
		/// below gives 25 mm on the top, left and right, and 20 mm at the bottom.
		/// </summary>
		private void SetPageMargin(float topMargin, float bottomMargin)
		{
			PageMargin.Bottom = bottomMargin;
			PageMargin.Top = topMargin;
			PageMargin.Left = topMargin;
			PageMargin.Right = topMargin;
		}

		private void SetPageSize()
		{
			PageSize = _pageSizeFactory.Create();
		}

		/// <summary>
		/// Writes the header row of a material table as five cells: the material name, "#", then
		/// the count, length and width captions. The name is matched case-insensitively against the
		/// job's material list; if nothing matches, the cell is left blank rather than showing the
		/// title as passed.
		/// </summary>
		private void AddCurrentCell(Font phraseFont, string title, int align, PdfPTable mainTable)
		{
			var output = _job.MaterialList.FirstOrDefault(x => StringExtensions.IsEqual(x.Name, title));
			var text = (output != null) ? output.Name : "";

			var phrase = _phraseFactory.Create(text, phraseFont);
			var cell = _pdfCellFactory.Create(phrase);
			_pdfCellFactory.SetHorizontalAlignment(cell, align);
			_pdfCellFactory.SetLeft(cell, false);
			_pdfCellFactory.SetBottom(cell, false);
			_pdfCellFactory.SetUseVariableBorders(cell, true);
			_pdfCellExtensions.SetBorderWidth(cell, 5f, 5f, 5f, 5f);

			Phrase phrase1 = _phraseFactory.Create("#", phraseFont);
			var cell1 = _pdfCellFactory.Create(phrase1);
			_pdfCellFactory.SetHorizontalAlignment(cell1, PdfPCell.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(cell1, false);
			_pdfCellFactory.SetBottom(cell1, false);
			_pdfCellFactory.SetUseVariableBorders(cell1, true);
			_pdfCellExtensions.SetBorderWidth(cell1, 5f, 5f, 5f, 5f);

			Phrase phrase2 = _phraseFactory.Create(_cuttingListReportDataGenerator.CountText, phraseFont);
			var cell2 = _pdfCellFactory.Create(phrase2);
			_pdfCellFactory.SetHorizontalAlignment(cell2, PdfPCell.ALIGN_LEFT);
			_pdfCellFactory.SetLeft(cell2, false);
			_pdfCellFactory.SetBottom(cell2, false);
			_pdfCellFactory.SetUseVariableBorders(cell2, true);
			_pdfCellExtensions.SetBorderWidth(cell2, 5f, 5f, 5f, 5f);

			Phrase phrase3 = _phraseFactory.Create(_cuttingListReportDataGenerator.LengthPlaceHolderText, phraseFont);
			var cell3 = _pdfCellFactory.Create(phrase3);
			_pdfCellFactory.SetHorizontalAlignment(cell3, PdfPCell.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(cell3, false);
			_pdfCellFactory.SetBottom(cell3, false);
			_pdfCellFactory.SetUseVariableBorders(cell3, true);
			_pdfCellExtensions.SetBorderWidth(cell3, 5f, 5f, 5f, 5f);

			Phrase phrase4 = _phraseFactory.Create(_cuttingListReportDataGenerator.WidthPlaceHolderText, phraseFont);
			var cell4 = _pdfCellFactory.Create(phrase4);
			_pdfCellFactory.SetHorizontalAlignment(cell4, PdfPCell.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(cell4, false);
			_pdfCellFactory.SetBottom(cell4, false);
			_pdfCellFactory.SetUseVariableBorders(cell4, true);
			_pdfCellExtensions.SetBorderWidth(cell4, 5f, 5f, 5f, 5f);

			_pdfTableFactory.AddCell(mainTable, cell);
			_pdfTableFactory.AddCell(mainTable, cell1);
			_pdfTableFactory.AddCell(mainTable, cell2);
			_pdfTableFactory.AddCell(mainTable, cell3);
			_pdfTableFactory.AddCell(mainTable, cell4);
		}

		private void AddLabelAndValueCells(Font phraseFont, PdfPTable mainTable,
			string labelCellContent, string valueCellContent)
		{
			// Each call emits two cells. For right-to-left languages the label goes first and the
			// value second. Otherwise the value goes first, so the pair reads in the expected
			// order once the document mirrors columns.
			if (_settingsLocalization.IsCurrentLanguageRtl())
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
		/// Emits eight cells per row: four measurement cells followed by two label/value pairs. The
		/// table this is written into must be laid out for that many cells per row, or rows wrap
		/// into each other.
		/// </summary>
		private void AddMainTableRow(Font phraseFont, PdfPTable mainTable,
			MainTableRow mainTableRow)
		{
			var valueCell = _pdfCellFactory.Create(_phraseFactory.Create(mainTableRow.NumberText, phraseFont));
			_pdfCellFactory.SetHorizontalAlignment(valueCell, PdfPCell.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(valueCell, false);
			_pdfCellFactory.SetBottom(valueCell, true);
			_pdfCellFactory.SetUseVariableBorders(valueCell, true);
			_pdfCellExtensions.SetBorderWidth(valueCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(valueCell, 5f, 5f, 5f, 5f);

			var countCell = _pdfCellFactory.Create(_phraseFactory.Create(mainTableRow.CountText, phraseFont));
			_pdfCellFactory.SetHorizontalAlignment(countCell, PdfPCell.ALIGN_LEFT);
			_pdfCellFactory.SetLeft(countCell, false);
			_pdfCellFactory.SetBottom(countCell, true);
			_pdfCellFactory.SetUseVariableBorders(countCell, true);
			_pdfCellExtensions.SetBorderWidth(countCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(countCell, 5f, 5f, 5f, 5f);

			var lengthCell = _pdfCellFactory
				.Create(_phraseFactory.Create(mainTableRow.LengthText, phraseFont));
			_pdfCellFactory.SetHorizontalAlignment(lengthCell, PdfPCell.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(lengthCell, false);
			_pdfCellFactory.SetBottom(lengthCell, true);
			_pdfCellFactory.SetUseVariableBorders(lengthCell, true);
			_pdfCellExtensions.SetBorderWidth(lengthCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(lengthCell, 5f, 5f, 5f, 5f);

			var widthCell = _pdfCellFactory.Create(_phraseFactory
				.Create(mainTableRow.WidthText, phraseFont));
			_pdfCellFactory.SetHorizontalAlignment(widthCell, PdfPCell.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(widthCell, false);
			_pdfCellFactory.SetBottom(widthCell, true);
			_pdfCellFactory.SetUseVariableBorders(widthCell, true);
			_pdfCellExtensions.SetBorderWidth(widthCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(widthCell, 5f, 5f, 5f, 5f);

			// The column order comes from the order of these AddCell calls, not the order the
			// cells are built in above: number, width, length, count.
			_pdfTableFactory.AddCell(mainTable, valueCell);
			_pdfTableFactory.AddCell(mainTable, widthCell);
			_pdfTableFactory.AddCell(mainTable, lengthCell);
			_pdfTableFactory.AddCell(mainTable, countCell);

			AddLabelAndValueCells(phraseFont, mainTable, mainTableRow.LabelText, mainTableRow.ValueText);
			AddLabelAndValueCells(phraseFont, mainTable, mainTableRow.LabelText2, mainTableRow.ValueText2);
		}

		/// <summary>
		/// A single full-width column that wraps the whole job header table in one cell.
		/// SpacingAfter leaves 6 points before the first material table.
		/// </summary>
		private PdfPTable CreateMainTable(Font fontTitle, Font textFont)
		{
			var mainTable = _pdfTableFactory
				.Create(1, _pdfCellFactory.Create(), _rightToLeftText.IsEnabled(), new List<float>
				{
					100f
				});
			mainTable.WidthPercentage = 100f;
			mainTable.HorizontalAlignment = Element.ALIGN_LEFT;
			mainTable.SpacingAfter = 6f;

			var headerHolderTable = _headerTableBuilder.Create(_job, _processedJobResultsHolder, fontTitle,
				textFont);
			var headerHolderCell = new PdfPCell(headerHolderTable);
			headerHolderCell.Colspan = 1;
			// Only the top border is drawn around the nested header.
			headerHolderCell.Border = Rectangle.TOP_BORDER;
			_pdfCellExtensions.SetPadding(headerHolderCell, 5f, 5f, 5f, 5f);
			_pdfCellExtensions.SetBorderWidth(headerHolderCell, 5f, 5f, 5f, 5f);

			mainTable.AddCell(headerHolderCell);
			return mainTable;
		}

		/// <summary>
		/// Blank cell spanning columnSpan columns, used to pad a row so its cell count matches the
		/// table's column count.
		/// </summary>
		private PdfPCell CreateEmptyCell(int columnSpan)
		{
			var cell = _pdfCellFactory.Create(_phraseFactory.Create(string.Empty));
			_pdfCellFactory.SetHorizontalAlignment(cell, Rectangle.ALIGN_RIGHT);
			_pdfCellFactory.SetLeft(cell, false);
			_pdfCellFactory.SetColspan(cell, columnSpan);
			_pdfCellFactory.SetUseVariableBorders(cell, true);
			return cell;
		}

		private PdfPCell CreatePlaceholderCell(int columnSpan)
		{
			var cell = _pdfCellFactory.Create("");
			_pdfCellFactory.SetColspan(cell, columnSpan);
			_pdfCellFactory.SetLeft(cell, false);
			_pdfCellFactory.SetUseVariableBorders(cell, true);
			return cell;
		}

		/// <summary>
		/// Spans two columns with the left, right and bottom borders switched off, so only the top
		/// edge remains among the four sides.
		/// </summary>
		private PdfPCell CreateQuantityFooterCell()
		{
			var cell = _pdfCellFactory.Create();
			_pdfCellFactory.SetColspan(cell, 2);
			_pdfCellFactory.SetHorizontalAlignment(cell, PdfPCell.ALIGN_LEFT);
			_pdfCellFactory.SetUseVariableBorders(cell, true);
			_pdfCellFactory.SetLeft(cell, false);
			_pdfCellFactory.SetRight(cell, false);
			_pdfCellFactory.SetBottom(cell, false);
			return cell;
		}

		protected override void GenerateContents(Document document, PdfWriter writer)
		{
			// All three fonts share one Arial base so glyph coverage stays the same across header
			// and tables. The style value 0 means a normal, non-bold weight.
			var baseFont = _arialFontFactory.Create();
			var fontTitle = new Font(baseFont, BoldFontSize);
			var textFont = new Font(baseFont, NormalFontSize, 0);
			// Table body text is two points below FontSize. For example, FontSize 10 gives 8-point
			// panel rows.
			var fontPhrase = new Font(baseFont, FontSize - 2, 0);
			// The header is added to the document before any material table, so it always appears
			// first. If there are no results, the page holds only the header.
			var mainTable = CreateMainTable(fontTitle, textFont);
			document.Add(mainTable);

			// Produces one table per processed material result, in the holder's order.
			foreach (var item in _processedJobResultsHolder.Results)
			{
				var materialInfo = item.MaterialInfo;
				var optimizedPanels = item.OptimizedPanels;
				var pdfPTable = GenerateRow(fontTitle, fontPhrase, optimizedPanels, materialInfo);
				document.Add(pdfPTable);
			}
		}
	}
}
