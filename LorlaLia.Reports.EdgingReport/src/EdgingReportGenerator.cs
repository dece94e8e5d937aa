/*
 * Builds a portrait A4 PDF report for a job's edging items, exported through MEF as an IReport.
 * The constructor stores the injected factories, fixes page size, margins and orientation, and
 * then builds the helpers that need those factories. When the base Report calls GenerateContents,
 * the job's inputs are split by plug-in key into edging items and hardware items. It then adds the
 * job info block table, followed by the content table built from those two item sets.
 */
namespace LorlaLia.Reports.EdgingReport
{
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;

	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using InputItems;
	using InputItems.Interfaces;
	using InputItems.Plugins.Edging;
	using InputItems.Plugins.Hardware;
	using Domain.Job.Interfaces;
	using Report;
	using Report.Interfaces;
	using Report.Interfaces.FontFactories;
	
	[Export(typeof(IReport))]
	
	public partial class Edging : Report
	{
		private readonly IJob _Job;
		private readonly IPageSizeFactory _PageSizeFactory;
		private readonly IRightToLeftText _RightToLeftText;
		private readonly IArialFontFactory _ArialFontFactory;
		private readonly IPhraseFactory _PhraseFactory;
		private readonly IPdfCellFactory _PdfCellFactory;
		private readonly IPdfTableFactory _PdfTableFactory;
		/// <summary>
		/// Created in the constructor from the same injected factories, so it shares the report's
		/// fonts, cells and text direction.
		/// </summary>
		private readonly InfoBlockBuilder _InfoBlockBuilder;
		private IReportColumns _EdgingSheetReportSettings;
		/// <summary>
		/// Null until GenerateContents runs, which sets it to the document being written.
		/// </summary>
		private Document _Document;
		private readonly IPdfCellExtensions _PdfCellExtensions;
		private readonly InputItemReportGroupingFactory _InputItemReportGroupingFactory;
		
		public Edging(
			IJob job,
			IPageSizeFactory pageSizeFactory,
			IPageMarginFactory pageMarginFactory,
			IReportSectionHeaderBuilder reportSectionHeaderBuilder,
			IReportSectionFooterBuilder reportSectionFooterBuilder,
			IRightToLeftText rightToLeftText,
			IArialFontFactory arialFontFactory,
			IPhraseFactory phraseFactory,
			IPdfCellFactory pdfCellFactory,
			IPdfTableFactory pdfTableFactory,
			IPdfCellExtensions pdfCellExtensions)
			: base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
		{
			_Job = job;
			_PageSizeFactory = pageSizeFactory;
			_RightToLeftText = rightToLeftText;
			_ArialFontFactory = arialFontFactory;
			_PhraseFactory = phraseFactory;
			_PdfCellFactory = pdfCellFactory;
			_PdfTableFactory = pdfTableFactory;
			_PdfCellExtensions = pdfCellExtensions;

			// SetPageSize reads _PageSizeFactory, so it must run after that field is set above.
			SetPageSize();
			this.SetTopAndBottomMarginInMillimeters(10, 15);
			this.SetPageOrientation();
			
			_InputItemReportGroupingFactory = new InputItemReportGroupingFactory();

			Settings.ShowHeaderOnFirstPage = true;

			// Built last because it takes the factory fields, all of which are assigned by this
			// point.
			_InfoBlockBuilder = new InfoBlockBuilder(_ArialFontFactory, _PdfTableFactory, _RightToLeftText, _PdfCellFactory, _PhraseFactory, _PdfCellExtensions);			
		}

		private void SetPageOrientation()
		{
			Settings.Orientation = PageOrientation.Portrait;
		}

		/// <summary>
		/// Left and right take the topMargin value, so with (10, 15) the page gets 10 on the top,
		/// left and right and 15 at the bottom.
		/// </summary>
		private void SetTopAndBottomMarginInMillimeters(float topMargin, float bottomMargin)
		{
			Settings.Margin.Bottom = bottomMargin;
			Settings.Margin.Top = topMargin;
			Settings.Margin.Left = topMargin;
			Settings.Margin.Right = topMargin;
		}

		private void SetPageSize()
		{
			Settings.PageSize = _PageSizeFactory.CreateA4();
		}

		/// <summary>
		/// Merges column definitions into one dictionary, keyed by string, across every edging and
		/// hardware item. Each call to GetColumnsForSingleJobItem gets the running dictionary and
		/// returns the one to carry forward. With no items, the result is empty.
		/// </summary>
		private Dictionary<string, IEnumerable<IReportColumn>> GetReportSectionSettings(
			IEnumerable<IJobInputItem> edgeJobEdgingItems,
			IEnumerable<IJobInputItem> edgeJobPurchasedItems)
		{
			var edgingSettings = new Dictionary<string, IEnumerable<IReportColumn>>();

			foreach (var edgingItem in edgeJobEdgingItems)
			{
				var edgingItemSettings = edgingItem.GetReportColumns();

				// An edging item yields a single column set, so it is wrapped in a one-element
				// list to match the grouping factory's input.
				var settings = new List<IReportColumns>();
				settings.Add(edgingItemSettings);
				edgingSettings = _InputItemReportGroupingFactory.GetColumnsForSingleJobItem(settings, edgingSettings);
			}

			foreach (var purchasedItem in edgeJobPurchasedItems)
			{
				// Hardware items report the columns of their linked plug-ins, which already come
				// as a collection.
				var purchasedItemSettings = purchasedItem.GetLinkedPluginReportColumns();
				edgingSettings = _InputItemReportGroupingFactory.GetColumnsForSingleJobItem(purchasedItemSettings, edgingSettings);
			}

			return edgingSettings;
		}

		/// <summary>
		/// The first and last columns get boxed header cells with variable borders; they differ
		/// only in the final border-width argument, 0 versus 1. Columns in between use the table's
		/// default cell. With a single column, the first branch handles it and continues, so it
		/// never reaches the last-column styling.
		/// </summary>
		private void AddContentTableCell(IEnumerable<IReportColumn> reportSettings, Font headerFont, PdfPTable contentTable)
		{
			foreach (var reportSetting in reportSettings)
			{
				// The comparison is by reference, and First() and Last() walk the sequence again
				// on every pass.
				if (reportSetting == reportSettings.First())
				{
					var cell = new PdfPCell(_PhraseFactory.Create(reportSetting.ColumnHeader, headerFont));
					cell.Border = Rectangle.BOX;
					cell.Colspan = 1;
					cell.UseVariableBorders = true;
					_PdfCellExtensions.SetPadding(cell, 0f, 1.25f, 1.5f, 1.25f);
					_PdfCellExtensions.SetBorderWidth(cell, 1, 0, 1, 0);

					contentTable.AddCell(cell);

					continue;
				}

				if (reportSetting == reportSettings.Last())
				{
					var cell = new PdfPCell(_PhraseFactory.Create(reportSetting.ColumnHeader, headerFont));
					cell.Border = Rectangle.BOX;
					cell.Colspan = 1;
					cell.UseVariableBorders = true;
					_PdfCellExtensions.SetPadding(cell, 0f, 1.25f, 1.5f, 1.25f);
					_PdfCellExtensions.SetBorderWidth(cell, 1, 0, 1, 1);

					contentTable.AddCell(cell);

					continue;
				}

				contentTable.AddCell(_PhraseFactory.Create(reportSetting.ColumnHeader, headerFont));
			}
		}

		private PdfPTable CreateContentTableWithColumnHeaders(Font contentHeaderFont, Font contentFont)
		{
			// A one-column, full-width table whose single cell holds the whole info block.
			var table = _PdfTableFactory.Create(1, _PdfCellFactory.CreateDefaultCell2(), _RightToLeftText.TextLeftToRight, new List<float>() { 1 });
			table.WidthPercentage = 100;
			table.RunDirection = PdfWriter.RUN_DIRECTION_LTR;
			table.SpacingAfter = 5f;

			// The info block is built with the two fonts passed in. GenerateContents supplies the
			// 18pt font here and the bold 8pt font as the second one.
			var infoCell = new PdfPCell(_InfoBlockBuilder.BuildInfoBlockHeader(this._Job, contentHeaderFont, contentFont));
			infoCell.Border = 0;
			infoCell.Colspan = 1;
			_PdfCellExtensions.SetPadding(infoCell, 0f, 0f, 0f, 0f);
			_PdfCellExtensions.SetBorderWidth(infoCell, 1, 1, 1, 1);
			table.AddCell(infoCell);

			return table;
		}

		/// <summary>
		/// The argument goes to Border, which in iTextSharp is a mask of sides such as
		/// Rectangle.BOX, not a line width.
		/// </summary>
		private PdfPCell GetLrReportEmptyContentCell(int setBorderLineWidth)
		{
			var edgingCell = new PdfPCell(_PhraseFactory.Create(string.Empty));

			_PdfCellExtensions.SetPadding(edgingCell, 0, 0.5f, 0.25f, 0.5f);
			_PdfCellExtensions.SetBorderWidth(edgingCell, 0, 1, 1, 1);

			edgingCell.Border = setBorderLineWidth;
			edgingCell.UseVariableBorders = true;

			return edgingCell;
		}
		private PdfPCell GetEmptyContentCell(int setBorderLineWidth)
		{
			var edgingCell = _PdfCellFactory.Create("");
			edgingCell.Border = setBorderLineWidth;
			edgingCell.HorizontalAlignment = Element.ALIGN_CENTER;
			edgingCell.UseVariableBorders = true;

			return edgingCell;
		}

		/// <summary>
		/// A thin grey separator row spanning ten columns, with only a 0.5 bottom line and no
		/// vertical padding.
		/// </summary>
		private PdfPCell AddHorizontalMergeCell()
		{
			var cell = new PdfPCell();
			cell.MinimumHeight = 1f;
			cell.MinimumHeight = 1f;
			cell.Colspan = 10;
			cell.BorderWidthTop = 0f;
			cell.BorderWidthBottom = 0.5f;
			cell.BorderWidthLeft = 0f;
			cell.BorderWidthRight = 0f;
			cell.PaddingTop = 0f;
			cell.PaddingBottom = 0f;
			cell.BackgroundColor = new BaseColor(220, 220, 220);
			cell.UseVariableBorders = true;

			return cell;
		}
		protected override void GenerateContents(Document document, PdfWriter writer)
		{
			var baseFontArial = _ArialFontFactory.Get();
			var headerFont = new Font(baseFontArial, 18f);
			var contentHeaderFont = new Font(baseFontArial, 8, Font.BOLD);
			var contentFont = new Font(baseFontArial, 8, Font.NORMAL);

			// The items are picked by the key of the plug-in that made them: the plug-ins load from their
			// own folder, so their classes are not the ones this report was built against.
			IEnumerable<IJobInputItem> edgingJobEdgingItems = _Job.InputItems.Where(x => x.InputItemTypeIdentifier == EdgingInputItemDetails.InputUniqueKey);
			// Where is lazy, so these filters run against _Job.InputItems only when the content
			// table enumerates them.
			IEnumerable<IJobInputItem> edgingJobPurchasedItems = _Job.InputItems.Where(x => x.InputItemTypeIdentifier == HardwareInputItemDetails.InputUniqueKey);

			_Document = document;

			// The info block table goes in first so it sits above the item content.
			_Document.Add(CreateContentTableWithColumnHeaders(headerFont, contentHeaderFont));
			_Document.Add(CreateContentTableWithContent(headerFont, contentFont, edgingJobEdgingItems, edgingJobPurchasedItems));

		} 
	}
}
