/*
 * Builds a PDF of labels, one per panel on each copy of each optimized sheet, using the page size
 * from the factory's Create100x50Label and a portrait layout. The constructor sets page size,
 * margins, orientation and header and footer flags in the inherited Settings. GenerateContents,
 * given the document and writer, walks every unique optimized sheet once per occurrence and adds
 * one table per panel, with a page break between labels. Each table comes from
 * GetLocalizedLabelInformation. It reads its layout numbers from EmbeddedData and fills its text
 * rows from the job, the panel, and material and edging lookups in the processed job results. Each
 * text row is shortened through the inherited TrimTextToFit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Diagnostics;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Reports.LabelReport2
{
	/// <summary>
	/// A Report subclass whose layout lives in the inherited Settings; every dependency is injected
	/// through the constructor and kept in a read-only field.
	/// </summary>
	public class Label : Report.Report
    {
        /// <summary>
        /// The job supplies the client name, reference, code and required date printed on every
        /// label.
        /// </summary>
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        /// <summary>
        /// Creates both the main label table and the nested footer table.
        /// </summary>
        private readonly IPdfTableFactory _pageTable;
        /// <summary>
        /// Source of the unique optimized sheets and of the used sheet and edging materials that
        /// the lookups below search.
        /// </summary>
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        /// <summary>
        /// Only its IsBusinessEditionActive flag is read, to choose between the job-code cell and
        /// the OnlyAvailableInPro text.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly INoDataTableBuilder _noDataTableBuilder;
        /// <summary>
        /// Supplies the base font for the job-code cell when the business edition is active.
        /// </summary>
        private readonly IThreeOfNineFontFactory _threeOfNineFontFactory;
        private readonly IPdfCellFactory _pdfCellFactory;

		public Label(IJob job, IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory,
                                IReportSectionHeaderBuilder reportSectionHeaderBuilder,   IReportSectionFooterBuilder reportSectionFooterBuilder,
                                IRightToLeftText rightToLeftText,
			IArialFontFactory arialFontFactory,
			IPhraseFactory phraseFactory,
			IPdfTableFactory pdfTableFactory,
			IProcessedJobResultsHolder processedJobResultsHolder,
			IConvertMeasurementToText convertMeasurementToText,
			ILorlaLiaEnvironment lorlaLiaEnvironment,
			INoDataTableBuilder noDataTableBuilder,
			IThreeOfNineFontFactory threeOfNineFontFactory,
			IPdfCellFactory pdfCellFactory
			) : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
		{
			_pdfCellFactory = pdfCellFactory;
			_threeOfNineFontFactory = threeOfNineFontFactory;
			_noDataTableBuilder = noDataTableBuilder;
			_job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
			_pageTable = pdfTableFactory;
			_processedJobResultsHolder = processedJobResultsHolder;
			_convertMeasurementToText = convertMeasurementToText;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;

			// Page size, margins and orientation are set in the inherited Settings here, before
			// any content is generated; the two margin values come from fixed EmbeddedData
			// offsets.
			SetPageSize();
			SetPageMargins(EmbeddedData.ReadSingle(476), EmbeddedData.ReadSingle(480));
			SetPageOrientation();

			// Any nonzero integer read from EmbeddedData counts as true for these flags, as for
			// every flag in this class.
			Settings.ShowHeaderOnFirstPage = EmbeddedData.ReadInt32(484) != 0;
			Settings.ShowFooter = EmbeddedData.ReadInt32(488) != 0;
		}

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Portrait;
        }

        /// <summary>
        /// The first argument is applied to the left, right and bottom margins, so only the top
        /// margin can differ.
        /// </summary>
        private void SetPageMargins(float sideMargin, float topMargin)
        {
            Settings.Margin.Top = topMargin;
            Settings.Margin.Left = sideMargin;
            Settings.Margin.Right = sideMargin;
            Settings.Margin.Bottom = sideMargin;
        }

        private void SetPageSize()
        {
            Settings.PageSize = _pageSizeFactory.Create100x50Label();
        }

        /// <summary>
        /// Looks up the sheet material for a panel's material UID; the label's material row uses
        /// it.
        /// </summary>
        private ISheetMaterial ReSheeterSheetMaterial(string reSheeterSheetMaterialMapping)
        {
            // This returns the first sheet material whose UID matches exactly. It returns null
            // when none matches.
            return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(sheetMaterial => sheetMaterial.UID == reSheeterSheetMaterialMapping);
        }

        /// <summary>
        /// Builds the length part of the edging details: the panel length as text and, only when
        /// the job used any edging material, the two length-edge materials framed by string-table
        /// entries. With no edging materials at all, the result is just the measurement text.
        /// </summary>
        private string GetPanelMatingDetails(IOptimizedPanel panel)
        {
            var measureText = _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.Length);
            var result = measureText;

            if (_processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.Any())
            {
                // The front details use the panel Length together with the Length1 and Length2
                // edging UIDs. The back details below use the Width with Width1 and Width2.
                var topEdgingMaterial = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(edgingMaterial => edgingMaterial.UID ==
                    panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid);

                var bottomEdgingMaterial = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(edgingMaterial => edgingMaterial.UID ==
                    panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid);

                // If no edging material matches the panel's edging UID, including when the UID
                // is empty, the fixed string from the string table is shown instead.
                string topEdgingMaterialAsString = topEdgingMaterial == null ? StringTable.ReadString(1) : string.Equals(topEdgingMaterial.ImportCode, "") ? topEdgingMaterial.ShortName : topEdgingMaterial.ImportCode;
                // A matched material shows its ImportCode, or its ShortName when ImportCode equals
                // the empty string.
                string bottomEdgingMaterialAsString = bottomEdgingMaterial == null ? StringTable.ReadString(1) : string.Equals(bottomEdgingMaterial.ImportCode, "") ? bottomEdgingMaterial.ShortName : bottomEdgingMaterial.ImportCode;
                // String-table entries 4, 9 and 16 frame the two edging names after the
                // measurement. The width version below uses the same framing.
                result = String.Concat(new[] { measureText, StringTable.ReadString(4), topEdgingMaterialAsString, StringTable.ReadString(9), bottomEdgingMaterialAsString, StringTable.ReadString(16) });
            }

            return result;
        }

        /// <summary>
        /// The width counterpart of GetPanelMatingDetails, used for the second edging row. It
        /// repeats the same fallback and framing, so a format change made in only one of the two
        /// makes the rows differ.
        /// </summary>
        private string GetPanelMatingDetailsReSheeterSheetMaterial(IOptimizedPanel panel)
        {
            var measureText = _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.Width);
            var result = measureText;

            if (_processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.Any())
            {
                var topEdgingMaterial = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(edgingMaterial => edgingMaterial.UID ==
                    panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid);

                var bottomEdgingMaterial = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(edgingMaterial => edgingMaterial.UID ==
                    panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid);

                string topEdgingMaterialAsString = topEdgingMaterial == null ? StringTable.ReadString(1) : string.Equals(topEdgingMaterial.ImportCode, "") ? topEdgingMaterial.ShortName : topEdgingMaterial.ImportCode;
                string bottomEdgingMaterialAsString = bottomEdgingMaterial == null ? StringTable.ReadString(1) : string.Equals(bottomEdgingMaterial.ImportCode, "") ? bottomEdgingMaterial.ShortName : bottomEdgingMaterial.ImportCode;
                result = String.Concat(new[] { measureText, StringTable.ReadString(4), topEdgingMaterialAsString, StringTable.ReadString(9), bottomEdgingMaterialAsString, StringTable.ReadString(16) });
            }

            return result;
        }

        /// <summary>
        /// Passes the text, the Arial base font, the constant 9, the target width and false to the
        /// inherited TrimTextToFit. The text goes by ref, so that method may also reassign the
        /// caller's variable. The returned string is what goes into the cell.
        /// </summary>
        private string GetValueStringForCurrentPanelHeight(ref string panelHeightString, float tableCellWidthInPixels)
        {
            return TrimTextToFit(ref panelHeightString, _arialFontFactory.Get(), 9, tableCellWidthInPixels, false);
        }

		/// <summary>
		/// Builds one label as a table. It holds five empty cells, then the customer, job, panel
		/// name, material and two edging rows, then a job-code or OnlyAvailableInPro cell, and last
		/// a nested footer with the required date, sheet position and panel position. Column
		/// counts, widths, alignments, paddings and wrap flags all come from EmbeddedData, so
		/// layout changes mean changing that data.
		/// </summary>
		private PdfPTable GetLocalizedLabelInformation(Font font, IOptimizedPanel panel, int sheetNumber, int totalSheets, int panelNumber, int panelsOnSheet, Font threeOfNineFont)
		{
			int totalColumns = EmbeddedData.ReadInt32(68);
			// Multiplied back by totalColumns below, this gives the width each full-row text is
			// trimmed to, less an offset read separately for each row.
			float columnWidthInPixels = Settings.PageSize.Size.Width / totalColumns;

			// The main table gets totalColumns columns and five relative widths from EmbeddedData,
			// plus the left-to-right flag.
			PdfPTable pdfPTable = _pageTable.Create(totalColumns, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float>
					{
						EmbeddedData.ReadSingle(72),
						EmbeddedData.ReadSingle(76),
						EmbeddedData.ReadSingle(80),
						EmbeddedData.ReadSingle(84),
						EmbeddedData.ReadSingle(88)
					});
			pdfPTable.WidthPercentage = EmbeddedData.ReadSingle(92);
			pdfPTable.HorizontalAlignment = EmbeddedData.ReadInt32(96);
			pdfPTable.SpacingAfter = EmbeddedData.ReadSingle(100);
			pdfPTable.DefaultCell.NoWrap = EmbeddedData.ReadInt32(104) != 0;

			// Footer cells go into this separate table, which is later wrapped in a single cell of
			// the main table.
			PdfPTable footerTable = _pageTable.Create(EmbeddedData.ReadInt32(108), _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float>
					{
						EmbeddedData.ReadSingle(112)
					});
			footerTable.WidthPercentage = EmbeddedData.ReadSingle(116);
			footerTable.HorizontalAlignment = EmbeddedData.ReadInt32(120);
			footerTable.SpacingAfter = EmbeddedData.ReadSingle(124);
			footerTable.DefaultCell.NoWrap = EmbeddedData.ReadInt32(128) != 0;

			// These five empty cells are added before any text, so they take the leading positions
			// in the table; their colspans, alignments and wrap flags come from EmbeddedData.
			AddCellToTable("", font, EmbeddedData.ReadInt32(132), pdfPTable, EmbeddedData.ReadInt32(136), EmbeddedData.ReadInt32(140) != 0);
			AddCellToTable("", font, EmbeddedData.ReadInt32(144), pdfPTable, EmbeddedData.ReadInt32(148), EmbeddedData.ReadInt32(152) != 0);
			AddCellToTable("", font, EmbeddedData.ReadInt32(156), pdfPTable, EmbeddedData.ReadInt32(160), EmbeddedData.ReadInt32(164) != 0);
			AddCellToTable("", font, EmbeddedData.ReadInt32(168), pdfPTable, EmbeddedData.ReadInt32(172), EmbeddedData.ReadInt32(176) != 0);
			AddCellToTable("", font, EmbeddedData.ReadInt32(180), pdfPTable, EmbeddedData.ReadInt32(184), EmbeddedData.ReadInt32(188) != 0);

			string customerString = string.Concat(Resources.Customer, StringTable.ReadString(9), _job.Client.Name);
			// Each text row spans totalColumns, so it fills a whole row of the table; its text is
			// trimmed before the cell is made.
			AddCellToTable(GetValueStringForCurrentPanelHeight(ref customerString, columnWidthInPixels * totalColumns - EmbeddedData.ReadSingle(192)), font, totalColumns, pdfPTable, EmbeddedData.ReadInt32(196), EmbeddedData.ReadInt32(200) != 0);

			string jobString = string.Concat(Resources.Job, StringTable.ReadString(9), _job.Details.Reference);
			AddCellToTable(GetValueStringForCurrentPanelHeight(ref jobString, columnWidthInPixels * totalColumns - EmbeddedData.ReadSingle(204)), font, totalColumns, pdfPTable, EmbeddedData.ReadInt32(208), EmbeddedData.ReadInt32(212) != 0);

			string panelNameString = string.Concat(Resources.PanelName, StringTable.ReadString(9), panel.Name);
			AddCellToTable(GetValueStringForCurrentPanelHeight(ref panelNameString, columnWidthInPixels * totalColumns - EmbeddedData.ReadSingle(216)), font, totalColumns, pdfPTable, EmbeddedData.ReadInt32(220), EmbeddedData.ReadInt32(224) != 0);

			// The material row shows the ShortName of the used sheet material whose UID equals the
			// panel's MaterialUid.
			string panelMaterialString = ReSheeterSheetMaterial(panel.LinkedOptimizationInputPiece.MaterialUid).ShortName;
			AddCellToTable(GetValueStringForCurrentPanelHeight(ref panelMaterialString, columnWidthInPixels * totalColumns - EmbeddedData.ReadSingle(228)), font, totalColumns, pdfPTable, EmbeddedData.ReadInt32(232), EmbeddedData.ReadInt32(236) != 0);

			// Resources.Length and Resources.Edging start the row, followed by string-table entry
			// 19 and the length edging details.
			string panelMatingDetailsString = string.Concat(Resources.Length, Resources.Edging, StringTable.ReadString(19), GetPanelMatingDetails(panel));
			AddCellToTable(GetValueStringForCurrentPanelHeight(ref panelMatingDetailsString, columnWidthInPixels * totalColumns - EmbeddedData.ReadSingle(240)), font, totalColumns, pdfPTable, EmbeddedData.ReadInt32(244), EmbeddedData.ReadInt32(248) != 0);

			string panelMatingDetailsReSheeterString = string.Concat(Resources.Width, Resources.Edging, StringTable.ReadString(19), GetPanelMatingDetailsReSheeterSheetMaterial(panel));
			AddCellToTable(GetValueStringForCurrentPanelHeight(ref panelMatingDetailsReSheeterString, columnWidthInPixels * totalColumns - EmbeddedData.ReadSingle(252)), font, totalColumns, pdfPTable, EmbeddedData.ReadInt32(256), EmbeddedData.ReadInt32(260) != 0);

			string barcodeNotAvailableString = Resources.OnlyAvailableInPro;
			// The job code, not a panel value, sits between two copies of string-table entry 22,
			// so every label of a job carries the same code.
			string panelBarCodeString = string.Concat(StringTable.ReadString(22), _job.Details.Code, StringTable.ReadString(22));
			// Exactly one of the two cells is added, so the main table holds the same number of
			// cells in either edition.
			if (_lorlaLiaEnvironment.IsBusinessEditionActive)
			{
				AddCellToTable(panelBarCodeString, threeOfNineFont, EmbeddedData.ReadInt32(264), pdfPTable, EmbeddedData.ReadInt32(268), EmbeddedData.ReadInt32(272) != 0);
			}
			else
			{
				AddCellToTable(barcodeNotAvailableString, font, EmbeddedData.ReadInt32(276), pdfPTable, EmbeddedData.ReadInt32(280), EmbeddedData.ReadInt32(284) != 0);
			}

			System.DateTime jobDate = _job.Details.DateRequired;
			// ToShortDateString formats the required date with the current culture's short date
			// pattern.
			AddCellToTable(jobDate.ToShortDateString(), font, EmbeddedData.ReadInt32(288), footerTable, EmbeddedData.ReadInt32(292), EmbeddedData.ReadInt32(296) != 0);

			// The object array lets the int values be turned into text inside Concat. For sheet 2
			// of 3, the row reads Resources.Sheet, entry 19, 2, entry 19, Resources.of, entry 19,
			// 3.
			string sheetString = string.Concat(new object[] { Resources.Sheet, StringTable.ReadString(19), sheetNumber, StringTable.ReadString(19), Resources.of, StringTable.ReadString(19), totalSheets });
			AddCellToTable(sheetString, font, EmbeddedData.ReadInt32(332), footerTable, EmbeddedData.ReadInt32(336), EmbeddedData.ReadInt32(340) != 0);

			// panelNumber counts from 1 within the current sheet copy and restarts on each copy.
			string panelString = string.Concat(new object[] { Resources.Panel, StringTable.ReadString(19), panelNumber, StringTable.ReadString(19), Resources.of, StringTable.ReadString(19), panelsOnSheet });
			AddCellToTable(panelString, font, EmbeddedData.ReadInt32(376), footerTable, EmbeddedData.ReadInt32(380), EmbeddedData.ReadInt32(384) != 0);

			// Wrapping the footer table in a cell places it after all other cells of the main
			// table, with its own border, alignment, padding and colspan.
			PdfPCell cell = new PdfPCell(footerTable);
			cell.Border = EmbeddedData.ReadInt32(388);
			cell.HorizontalAlignment = EmbeddedData.ReadInt32(392);
			cell.Padding = EmbeddedData.ReadSingle(396);
			cell.Colspan = EmbeddedData.ReadInt32(400);
			cell.NoWrap = EmbeddedData.ReadInt32(404) != 0;
			pdfPTable.AddCell(cell);

			return pdfPTable;
		}

        /// <summary>
        /// Creates a phrase cell with the border and padding shared by every cell this method
        /// makes, both read from EmbeddedData. The cell is added at the table's next free position,
        /// so the order of calls decides the layout.
        /// </summary>
        private void AddCellToTable(string text, Font font, int colspan, PdfPTable pdfPTable, int horizontalAlignment, bool noWrap)
        {
            PdfPCell cell = new PdfPCell(_phraseFactory.Create(text, font));
            cell.Border = EmbeddedData.ReadInt32(408);
            cell.HorizontalAlignment = horizontalAlignment;
            cell.Padding = EmbeddedData.ReadSingle(412);
            cell.Colspan = colspan;

            // The no-wrap flag is applied only to left-to-right text. Right-to-left cells keep
            // their default wrapping, whatever value is passed in.
            if (_rightToLeftText.TextLeftToRight)
            {
                cell.NoWrap = noWrap;
            }

            pdfPTable.AddCell(cell);
        }

		/// <summary>
		/// Both fonts are created once here and reused for every label in the document.
		/// </summary>
		protected override void GenerateContents(Document document, PdfWriter writer)
		{
		    BaseFont arialBaseFont = _arialFontFactory.Get();
		    Font arial8 = new Font(arialBaseFont, EmbeddedData.ReadSingle(416));
		    BaseFont threeOfNineBaseFont = _threeOfNineFontFactory.Get();
		    Font threeOfNineFont = new Font(threeOfNineBaseFont, EmbeddedData.ReadSingle(420));
			IUniqueOptimizedSheets uniqueOptimizedSheets = _processedJobResultsHolder.UniqueOptimizedSheets;

			// With no unique sheets the no-data table is added and the loops below run zero times,
			// so that table is the only content.
			if (uniqueOptimizedSheets.Any() == false)
			{
				document.Add(_noDataTableBuilder.Build());
			}

			var sheetCount = 0;
			var totalNumbersOfLabelsNeededToBePrinted = 0;
			var labelCount = 0;
		    // This first pass only counts labels: each unique sheet adds its panel count once per
		    // occurrence. Two unique sheets with occurrences 2 and 1 and with 3 and 4 panels give
		    // 2×3 + 1×4 = 10 labels.
		    foreach (var uniqueOptimizedSheet in uniqueOptimizedSheets)
		    {
		        for (var j = 0; j < uniqueOptimizedSheet.Occurances; j++)
		        {
		            totalNumbersOfLabelsNeededToBePrinted += uniqueOptimizedSheet.LayoutPanels.Count();
		        }
		    }

		    foreach (var uniqueOptimizedSheet in uniqueOptimizedSheets)
			{
			    for (var j = 0; j < uniqueOptimizedSheet.Occurances; j++)
	            {
	                // sheetCount runs across all copies of all unique sheets, so in that example
	                // it goes from 1 to 3.
	                sheetCount += 1;
	                var panelCount = 0;

	                foreach (var panel in uniqueOptimizedSheet.LayoutPanels)
	                {
	                    labelCount += 1;
	                    panelCount += 1;

	                    // The total sheet count is the sum of all occurrences, recomputed for each
	                    // label; in the example it is 3.
	                    document.Add(GetLocalizedLabelInformation(arial8, panel,
	                                                              sheetCount,
	                                                              uniqueOptimizedSheets.Sum(sheet => sheet.Occurances),
	                                                              panelCount,
	                                                              uniqueOptimizedSheet.LayoutPanels.Count(),
	                                                              threeOfNineFont));

	                    // A page break follows every label except the last, so after the tenth
	                    // label of the example no new page is started.
	                    if (labelCount != totalNumbersOfLabelsNeededToBePrinted)
	                    {
	                        document.NewPage();
	                    }
	                }
			    }
			}
		}
	}
}
