/*
 * Renders a PDF of landscape labels, one page per panel for each occurrence of each optimized
 * sheet, and exports itself as an IReport. GenerateContents works out the total label count and
 * then hands each unique sheet to ThrowFinishedSheetsToFile. For every occurrence and panel, that
 * method opens a page, adds the header table built by GetTopTableForUnique and draws the panel
 * sketch through CreateSketch. The sketch puts edging text and lines on the four sides, dots on
 * sides with hole data and dashed lines on sides with grooving data. It maps the piece's sides to
 * page sides by comparing its length with its width. A label counter travels as a ref parameter,
 * and a sheet counter lives in a field that is reset at the start of each generation. Layout
 * sizes, flags, alignments and fixed strings are read from ResourceDataReader and StringTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using App.Singletons;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Core.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Reports.LabelEdgingReport
{
	/// <summary>
	/// The MEF Export attribute lets a composition container pick this class up as one of the
	/// available IReport implementations.
	/// </summary>
	[Export(typeof(IReport))]
	public class LabelEdging :
		LorlaLia.Report.Report
	{
		private readonly IJob _job;
		private readonly IPageSizeFactory _pageSizeFactory;
		private readonly IRightToLeftText _rightToLeftText;
		private readonly IArialFontFactory _arialFontFactory;
		private readonly IPhraseFactory _phraseFactory;
		private readonly IPdfTableFactory _pdfTableFactory;
		/// <summary>
		/// Supplies the unique optimized sheets and the used sheet and edging materials that every
		/// label and sketch reads from.
		/// </summary>
		private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
		/// <summary>
		/// Created from the factory's print settings. Only its PieceSymbolOption is read, and that
		/// decides whether the panel symbol is printed as a number or as letters.
		/// </summary>
		private readonly IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
		private readonly IPdfCellFactory _pdfCellFactory;
		private readonly INoDataTableBuilder _noDataTableBuilder;
		private readonly IThreeOfNineFontFactory _threeOfNineFontFactory;
		/// <summary>
		/// Counts sheet occurrences, not panels. It is incremented once per occurrence in
		/// ThrowFinishedSheetsToFile and printed as the current sheet number in the header.
		/// GenerateContents resets it to zero, so a second generation starts again at 1.
		/// </summary>
		private int _processedPanelCount;

		/// <summary>
		/// Most dependencies are stored for later use. The margin factory and the section header
		/// and footer builders go only to the base Report.
		/// </summary>
		public LabelEdging(IJob job,
			IPageSizeFactory pageSizeFactory,
			IPageMarginFactory pageMarginFactory,
			IReportSectionHeaderBuilder reportSectionHeaderBuilder,
			IReportSectionFooterBuilder reportSectionFooterBuilder,
			IRightToLeftText rightToLeftText,
			IArialFontFactory arialFontFactory,
			IPhraseFactory phraseFactory,
			IPdfTableFactory pdfTableFactory,
			IProcessedJobResultsHolder processedJobResultsHolder,
			OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
			IConvertMeasurementToText convertMeasurementToText,
			ILorlaLiaEnvironment lorlaLiaEnvironment,
			IPdfCellFactory pdfCellFactory,
			INoDataTableBuilder noDataTableBuilder,
			IThreeOfNineFontFactory threeOfNineFontFactory)
			: base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
		{
			// These fields are assigned before SetReportSize runs, because that method reads
			// _pageSizeFactory; calling it earlier would dereference a null field.
			_threeOfNineFontFactory = threeOfNineFontFactory;
			_noDataTableBuilder = noDataTableBuilder;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			_pdfCellFactory = pdfCellFactory;
			_job = job;
			_pageSizeFactory = pageSizeFactory;
			_rightToLeftText = rightToLeftText;
			_arialFontFactory = arialFontFactory;
			_phraseFactory = phraseFactory;
			_pdfTableFactory = pdfTableFactory;
			_processedJobResultsHolder = processedJobResultsHolder;
			_convertMeasurementToText = convertMeasurementToText;

			// Page size, margins and orientation are written into the base Settings here, so every
			// page the base report creates uses the label size in landscape.
			SetReportSize();
			SetReportMargins(25, 25);
			SetReportOrientation();

			// Header-on-first-page and footer visibility are configuration flags, each read as an
			// integer where nonzero means true.
			Settings.ShowHeaderOnFirstPage = ResourceDataReader.ReadInt32(708) != 0;
			Settings.ShowFooter = ResourceDataReader.ReadInt32(712) != 0;

			_optimizationRenderSettingsGeneral =
				optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
		}

		private void SetReportOrientation()
		{
			Settings.Orientation = PageOrientation.Landscape;
		}

		/// <summary>
		/// The first argument sets the left, right and bottom margins and the second sets the top.
		/// The constructor passes 25 for both, so all four sides are equal.
		/// </summary>
		private void SetReportMargins(float margin, float topMargin)
		{
			Settings.Margin.Top = topMargin;
			Settings.Margin.Left = margin;
			Settings.Margin.Right = margin;
			Settings.Margin.Bottom = margin;
		}

		private void SetReportSize()
		{
			Settings.PageSize = _pageSizeFactory.Create100x50Label();
		}

		/// <summary>
		/// Delegates to the base TrimTextToFit with the Arial base font plus a size and a flag from
		/// resources. The string is passed by ref, so the helper may update the caller's variable
		/// as well as return the text to print.
		/// </summary>
		private string SetTopBottom(ref string origionalNo, float maxCharacters)
		{
			return TrimTextToFit(ref origionalNo, _arialFontFactory.Get(),
							  ResourceDataReader.ReadSingle(4), maxCharacters,
							  ResourceDataReader.ReadInt32(8) != 0);
		}

		/// <summary>
		/// Returns null when no used sheet material has the given UID; FirstOrDefault does not
		/// throw.
		/// </summary>
		private ISheetMaterial GetSheetMaterial(string sheetMaterialNo)
		{
			return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(d => d.UID == sheetMaterialNo);
		}

		/// <summary>
		/// Builds one label's header as nested tables. tableLeft holds the part, sheet, job,
		/// customer and notes rows. tableJob holds the required date and either the barcode or an
		/// empty cell. tableRight holds the label, sheet and panel counters and the panel symbol.
		/// The two small tables are wrapped in cells and appended to tableLeft last, so they follow
		/// the text rows in its cell order.
		/// </summary>
		private PdfPTable GetTopTableForUnique(Font arialHeadersFont, IOptimizedPanel optimizedPanel, int totalSheets, int panelNumber, int panelsOnSheet, int labelNumber, int totalLabels, Font barcodeFont)
		{
			var noOfColumns = ResourceDataReader.ReadInt32(12);
			// Column width is the page width minus a resource amount, split evenly. For example, a
			// 280-point page with 30 subtracted over 5 columns gives 50, so width * noOfColumns
			// later gives back 250 as the text budget before each further deduction.
			var width = (Settings.PageSize.Size.Width - ResourceDataReader.ReadSingle(16)) / noOfColumns;
			// The relative column widths are five resource values, independent of noOfColumns,
			// which is also read from resources.
			var tableLeft = _pdfTableFactory.Create(noOfColumns, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight,
				new List<float>
				{
					ResourceDataReader.ReadSingle(20),
					ResourceDataReader.ReadSingle(24),
					ResourceDataReader.ReadSingle(28),
					ResourceDataReader.ReadSingle(32),
					ResourceDataReader.ReadSingle(36)
				});

			tableLeft.WidthPercentage = ResourceDataReader.ReadSingle(40);

			tableLeft.HorizontalAlignment = ResourceDataReader.ReadInt32(44);

			tableLeft.SpacingAfter = ResourceDataReader.ReadSingle(48);

			// tableJob and tableRight are created with their own column counts and single width
			// entries. Their width, alignment and spacing are set only on tableRight.
			var tableJob = _pdfTableFactory.Create(ResourceDataReader.ReadInt32(52), _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight,
				new List<float> { ResourceDataReader.ReadSingle(56) });

			var tableRight = _pdfTableFactory.Create(ResourceDataReader.ReadInt32(60), _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight,
				new List<float> { ResourceDataReader.ReadSingle(64) });

			tableRight.WidthPercentage = ResourceDataReader.ReadSingle(68);

			tableRight.HorizontalAlignment = ResourceDataReader.ReadInt32(72);

			tableRight.SpacingAfter = ResourceDataReader.ReadSingle(76);

			// The symbol defaults to SymbolIndex written with the invariant culture, so digits are
			// never localized.
			var panelId = optimizedPanel.SymbolIndex;
			var panelNumberText = panelId.ToString(CultureInfo.InvariantCulture);
			// With the Alphabetical option, the same index is turned into letters by
			// NumberToLetters instead.
			if (_optimizationRenderSettingsGeneral.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical)
			{
				panelNumberText = PanelLabelTextDeterminer.NumberToLetters(optimizedPanel.SymbolIndex);
			}

			// The part text is the panel's Name and NameWithRootParentGroup joined by the
			// string-table entry 1, trimmed to the full column budget minus a resource margin.
			var partText = string.Concat(optimizedPanel.Name, StringTable.ReadString(1), optimizedPanel.NameWithRootParentGroup);
			AddHeader(SetTopBottom(ref partText, width * noOfColumns - ResourceDataReader.ReadSingle(84)), arialHeadersFont, noOfColumns, tableLeft,
				ResourceDataReader.ReadInt32(88), ResourceDataReader.ReadInt32(92) != 0);

			// Precondition: the panel's material UID must match a sheet material, otherwise
			// Name is read from null and throws.
			var sheetText = GetSheetMaterial(optimizedPanel.LinkedOptimizationInputPiece.MaterialUid).Name;
			AddHeader(SetTopBottom(ref sheetText, width * noOfColumns - ResourceDataReader.ReadSingle(96)), arialHeadersFont, noOfColumns, tableLeft,
				ResourceDataReader.ReadInt32(100), ResourceDataReader.ReadInt32(104) != 0);

			// The job line joins the job Code and Reference with the same string-table entry 1
			// used for the part text.
			var jobText = string.Concat(_job.Details.Code, StringTable.ReadString(1), _job.Details.Reference);
			AddHeader(SetTopBottom(ref jobText, width * noOfColumns - ResourceDataReader.ReadSingle(108)), arialHeadersFont, noOfColumns, tableLeft,
				ResourceDataReader.ReadInt32(112), ResourceDataReader.ReadInt32(116) != 0);

			// The customer name gets a narrower budget, a resource multiple of one column width,
			// and its own colspan, unlike the three rows above that span noOfColumns.
			var customerText = _job.Client.Name;
			AddHeader(SetTopBottom(ref customerText, width * ResourceDataReader.ReadSingle(120) - ResourceDataReader.ReadSingle(124)), arialHeadersFont,
				ResourceDataReader.ReadInt32(128), tableLeft, ResourceDataReader.ReadInt32(132), ResourceDataReader.ReadInt32(136) != 0);

			// Notes are trimmed of whitespace but not fitted to a width, and must be non-null
			// because Trim is called on them directly.
			AddHeader(optimizedPanel.LinkedOptimizationInputPiece.Notes.Trim(), arialHeadersFont, ResourceDataReader.ReadInt32(140), tableLeft,
				ResourceDataReader.ReadInt32(144), ResourceDataReader.ReadInt32(148) != 0);

			// ToShortDateString formats the required date with the current culture's short date
			// pattern.
			var jobDate = _job.Details.DateRequired;
			AddHeader(jobDate.ToShortDateString(), arialHeadersFont, ResourceDataReader.ReadInt32(152), tableJob,
				ResourceDataReader.ReadInt32(156), ResourceDataReader.ReadInt32(160) != 0);

			var emptyText = string.Empty;
			// The job code is wrapped on both sides by string-table entry 8 before being printed
			// in the barcode font.
			var barcodeText = string.Concat(StringTable.ReadString(8), _job.Details.Code, StringTable.ReadString(8));
			// Only the business edition prints the barcode. Otherwise an empty Arial cell is
			// added, so tableJob receives a cell in that position either way.
			if (_lorlaLiaEnvironment.IsBusinessEditionActive)
			{
				AddHeader(barcodeText, barcodeFont, ResourceDataReader.ReadInt32(164), tableJob,
					ResourceDataReader.ReadInt32(168), ResourceDataReader.ReadInt32(172) != 0);
			}
			else
			{
				AddHeader(emptyText, arialHeadersFont, ResourceDataReader.ReadInt32(176), tableJob,
					ResourceDataReader.ReadInt32(180), ResourceDataReader.ReadInt32(184) != 0);
			}

			// The counter lines below join their parts with string-table entry 11 between every
			// word and number, for example PieceLabel, 3, of, 14.
			var separator = StringTable.ReadString(11);

			// labelNumber is the running label count across the whole report and totalLabels is
			// the overall label total from GenerateContents.
			AddHeader(string.Concat(Resources.PieceLabel, separator, labelNumber, separator, Resources.of, separator, totalLabels),
				arialHeadersFont, ResourceDataReader.ReadInt32(220), tableRight,
				ResourceDataReader.ReadInt32(224), ResourceDataReader.ReadInt32(228) != 0);

			// The sheet number comes from the _processedPanelCount field rather than a parameter,
			// so it reflects how many sheet occurrences ThrowFinishedSheetsToFile has started so
			// far.
			AddHeader(string.Concat(Resources.Sheet, separator, _processedPanelCount, separator, Resources.of, separator, totalSheets),
				arialHeadersFont, ResourceDataReader.ReadInt32(264), tableRight,
				ResourceDataReader.ReadInt32(268), ResourceDataReader.ReadInt32(272) != 0);

			// panelNumber restarts at 1 for each sheet occurrence, and panelsOnSheet is the
			// LayoutPanels count of the current unique sheet.
			AddHeader(string.Concat(Resources.Panel, separator, panelNumber, separator, Resources.of, separator, panelsOnSheet),
				arialHeadersFont, ResourceDataReader.ReadInt32(308), tableRight,
				ResourceDataReader.ReadInt32(312), ResourceDataReader.ReadInt32(316) != 0);

			AddHeader(panelNumberText, arialHeadersFont, ResourceDataReader.ReadInt32(320), tableRight,
				ResourceDataReader.ReadInt32(324), ResourceDataReader.ReadInt32(328) != 0);

			// Wrapping the nested tables in PdfPCell lets them take a colspan, border, alignment
			// and padding inside tableLeft like any other cell.
			var rightCell = new PdfPCell(tableRight);
			rightCell.Border = ResourceDataReader.ReadInt32(332);
			rightCell.HorizontalAlignment = ResourceDataReader.ReadInt32(336);
			rightCell.Padding = ResourceDataReader.ReadSingle(340);
			rightCell.Colspan = ResourceDataReader.ReadInt32(344);

			var jobCell = new PdfPCell(tableJob);
			jobCell.Border = ResourceDataReader.ReadInt32(348);
			jobCell.HorizontalAlignment = ResourceDataReader.ReadInt32(352);
			jobCell.Padding = ResourceDataReader.ReadSingle(356);
			jobCell.Colspan = ResourceDataReader.ReadInt32(360);

			// The job cell is added before the right cell, which fixes their left-to-right order
			// in the row they share.
			tableLeft.AddCell(jobCell);
			tableLeft.AddCell(rightCell);

			return tableLeft;
		}

		/// <summary>
		/// Adds one text cell to the given table. Border and padding come from resources, while
		/// alignment, colspan and the wrap flag come from the caller.
		/// </summary>
		private void AddHeader(string text, Font font, int colspan, PdfPTable table, int horizontalAlignment, bool noWrap)
		{
			var header = new PdfPCell(_phraseFactory.Create(text, font));

			header.Border = ResourceDataReader.ReadInt32(364);
			header.HorizontalAlignment = horizontalAlignment;
			header.Padding = ResourceDataReader.ReadSingle(368);
			header.Colspan = colspan;

			if (_rightToLeftText.TextLeftToRight)
			{
				// NoWrap is set only for left-to-right text. It becomes true when the caller's
				// flag equals the resource flag. Right-to-left cells keep the PdfPCell default.
				header.NoWrap = noWrap == (ResourceDataReader.ReadInt32(372) != 0);
			}

			table.AddCell(header);
		}

		/// <summary>
		/// Draws the panel diagram straight onto the writer's DirectContent, after the header table
		/// has been added for the same page. Edging text is drawn only when the job uses any edging
		/// material. Markers and grooves are drawn for every panel, each side depending on its own
		/// data.
		/// </summary>
		private void CreateSketch(PdfWriter writer, IOptimizedPanel optimizedPanel, BaseFont baseFont)
		{
			IEdgingMaterial topEdging, bottomEdging, leftEdging, rightEdging;
			// Any side whose edging UID matches no used edging material comes back null and later
			// yields an empty phrase.
			GetEdgingMaterials(optimizedPanel, out topEdging, out bottomEdging, out leftEdging, out rightEdging);

			// The piece's Width and Length are compared as width and height throughout the sketch
			// to choose which page side each piece side goes on.
			double width = optimizedPanel.LinkedOptimizationInputPiece.Width;
			double height = optimizedPanel.LinkedOptimizationInputPiece.Length;
			var widthText = _convertMeasurementToText.ConvertBaseMeasureToString(width);
			var heightText = _convertMeasurementToText.ConvertBaseMeasureToString(height);

			string rightLeftPhraseTop, rightLeftPhraseBottom, leftRightPhraseTop, leftRightPhraseBottom;
			SetOrientation(height, width, rightEdging, heightText, leftEdging, topEdging, widthText, bottomEdging,
				out rightLeftPhraseTop, out rightLeftPhraseBottom, out leftRightPhraseTop, out leftRightPhraseBottom);

			// Line width, font and a plain dash setting are set once on the shared content byte
			// before any edge lines are stroked.
			var contentByte = writer.DirectContent;
			contentByte.SetLineWidth(ResourceDataReader.ReadSingle(376));
			contentByte.SetFontAndSize(baseFont, ResourceDataReader.ReadSingle(380));
			contentByte.SetLineDash(ResourceDataReader.ReadSingle(384));

			// The plain measurement widths are kept for the fallback case in DrawEdge, where a
			// side has no edging and only the measurement is printed.
			var heightTextWidth = baseFont.GetWidthPoint(heightText, ResourceDataReader.ReadSingle(388));
			var widthTextWidth = baseFont.GetWidthPoint(widthText, ResourceDataReader.ReadSingle(392));

			float leftRightTopWidth, leftRightBottomWidth, rightLeftTopWidth, rightLeftBottomWidth;
			GetTextWidths(baseFont, leftRightPhraseTop, ResourceDataReader.ReadSingle(396), leftRightPhraseBottom, rightLeftPhraseTop, rightLeftPhraseBottom,
				out leftRightTopWidth, out leftRightBottomWidth, out rightLeftTopWidth, out rightLeftBottomWidth);

			// Without any edging materials in the job, no side text or edge line is drawn, only
			// markers and grooves.
			if (_processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.Any())
			{
				DrawEdgingTexts(ResourceDataReader.ReadSingle(400), rightLeftTopWidth, rightLeftBottomWidth, leftRightBottomWidth, leftRightTopWidth,
					heightTextWidth, widthTextWidth, height, width, rightLeftPhraseTop, heightText, contentByte, ResourceDataReader.ReadSingle(404),
					leftRightPhraseTop, widthText, leftRightPhraseBottom, rightLeftPhraseBottom, baseFont);
			}

			DrawMarkers(optimizedPanel, height, width, contentByte, ResourceDataReader.ReadSingle(408));
			DrawGrooves(optimizedPanel, height, width, contentByte, ResourceDataReader.ReadSingle(412));
		}

		/// <summary>
		/// Each width starts from a resource default and is replaced by the measured width only
		/// when its phrase is non-empty. Sides with no edging therefore keep the default, which
		/// DrawEdgingTexts still divides into a shift.
		/// </summary>
		private static void GetTextWidths(BaseFont baseFont, string leftRightPhraseTop, float fontSize, string leftRightPhraseBottom, string rightLeftPhraseTop, string rightLeftPhraseBottom,
			out float leftRightTopWidth, out float leftRightBottomWidth, out float rightLeftTopWidth, out float rightLeftBottomWidth)
		{
			leftRightTopWidth = ResourceDataReader.ReadSingle(416);
			leftRightBottomWidth = ResourceDataReader.ReadSingle(420);
			rightLeftTopWidth = ResourceDataReader.ReadSingle(424);
			rightLeftBottomWidth = ResourceDataReader.ReadSingle(428);

			if (!string.IsNullOrEmpty(leftRightPhraseTop))
			{
				leftRightTopWidth = baseFont.GetWidthPoint(leftRightPhraseTop, fontSize);
			}

			if (!string.IsNullOrEmpty(leftRightPhraseBottom))
			{
				leftRightBottomWidth = baseFont.GetWidthPoint(leftRightPhraseBottom, fontSize);
			}

			if (!string.IsNullOrEmpty(rightLeftPhraseTop))
			{
				rightLeftTopWidth = baseFont.GetWidthPoint(rightLeftPhraseTop, fontSize);
			}

			if (!string.IsNullOrEmpty(rightLeftPhraseBottom))
			{
				rightLeftBottomWidth = baseFont.GetWidthPoint(rightLeftPhraseBottom, fontSize);
			}
		}

		/// <summary>
		/// Maps Width1 to top, Width2 to bottom, Length1 to left and Length2 to right. Each lookup
		/// is independent, so the same material may fill several sides.
		/// </summary>
		private void GetEdgingMaterials(IOptimizedPanel optimizedPanel,
			out IEdgingMaterial topEdging,
			out IEdgingMaterial bottomEdging,
			out IEdgingMaterial leftEdging,
			out IEdgingMaterial rightEdging)
		{
			topEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(d => d.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid);
			bottomEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(d => d.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid);
			leftEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(d => d.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid);
			rightEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(d => d.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid);
		}

		/// <summary>
		/// The ellipse's bounding box runs from (x, y) to (x + size, y + size), so (x, y) is the
		/// dot's lower-left corner and not its centre.
		/// </summary>
		private static void DrawDot(PdfContentByte contentByte, float x, float y, float size)
		{
			contentByte.Ellipse(x, y, x + size, y + size);
			contentByte.Fill();
		}

		/// <summary>
		/// Places a filled dot by each side whose hole string is non-empty. It uses the same side
		/// mapping as the edging text, so a hole marker sits on the same page side as that side's
		/// edging label.
		/// </summary>
		private void DrawMarkers(IOptimizedPanel optimizedPanel, double height, double width, PdfContentByte contentByte, float offset)
		{
			var pageHeight = Settings.PageSize.Size.Height;
			// The centre values are page dimensions divided by resource divisors. The dot's half
			// size is subtracted only along the axis perpendicular to the edge.
			var centreY = pageHeight / ResourceDataReader.ReadSingle(448);
			var pageWidth = Settings.PageSize.Size.Width;
			var centreX = pageWidth / ResourceDataReader.ReadSingle(452);
			var dotSize = ResourceDataReader.ReadSingle(456);
			var halfDot = dotSize / ResourceDataReader.ReadSingle(460);

			// When the piece is shorter in length than in width, Length1 goes right, Length2 left,
			// Width1 top and Width2 bottom.
			if (height < width)
			{
				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesLength1))
				{
					DrawDot(contentByte, pageWidth - (offset + halfDot), centreY, dotSize);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesLength2))
				{
					DrawDot(contentByte, offset - halfDot, centreY, dotSize);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesWidth1))
				{
					DrawDot(contentByte, centreX, pageHeight - (offset + halfDot), dotSize);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesWidth2))
				{
					DrawDot(contentByte, centreX, offset - halfDot, dotSize);
				}
			}
			else
			{
				// Otherwise the piece is turned: Width1 goes left, Width2 right, Length1 top and
				// Length2 bottom.
				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesWidth1))
				{
					DrawDot(contentByte, offset - halfDot, centreY, dotSize);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesWidth2))
				{
					DrawDot(contentByte, pageWidth - (offset + halfDot), centreY, dotSize);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesLength1))
				{
					DrawDot(contentByte, centreX, pageHeight - (offset + halfDot), dotSize);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.HolesLength2))
				{
					DrawDot(contentByte, centreX, offset - halfDot, dotSize);
				}
			}
		}

		/// <summary>
		/// Draws a dashed line inset from each page side whose grooving string is non-empty. start
		/// is the inset from the left and bottom edges, and end is the same inset from the top.
		/// </summary>
		private void DrawGrooves(IOptimizedPanel optimizedPanel, double height, double width, PdfContentByte contentByte, float offset)
		{
			var start = offset + ResourceDataReader.ReadSingle(496);
			var pageHeight = Settings.PageSize.Size.Height;
			var pageWidth = Settings.PageSize.Size.Width;
			// end is measured from the page height. With start 12 on a page 142 high, the vertical
			// lines run from 12 to 130.
			var end = pageHeight - start;

			// In this branch Length1 is drawn on the left, Length2 on the top, Width1 on the
			// bottom and Width2 on the right. This side mapping differs from the one DrawMarkers
			// uses.
			if (height < width)
			{
				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingLength1))
				{
					DrawDashedLine(contentByte, start, start, start, end);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingLength2))
				{
					DrawDashedLine(contentByte, pageWidth - start, end, start, end);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingWidth1))
				{
					DrawDashedLine(contentByte, start, start, pageWidth - start, start);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingWidth2))
				{
					DrawDashedLine(contentByte, pageWidth - start, end, pageWidth - start, start);
				}
			}
			else
			{
				// In the other branch Length2 is drawn on the left, Width2 on the top, Length1 on
				// the bottom and Width1 on the right.
				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingLength2))
				{
					DrawDashedLine(contentByte, start, start, start, end);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingWidth2))
				{
					DrawDashedLine(contentByte, pageWidth - start, end, start, end);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingLength1))
				{
					DrawDashedLine(contentByte, start, start, pageWidth - start, start);
				}

				if (!string.IsNullOrEmpty(optimizedPanel.LinkedOptimizationInputPiece.Grooving.GroovingWidth1))
				{
					DrawDashedLine(contentByte, pageWidth - start, end, pageWidth - start, start);
				}
			}
		}

		/// <summary>
		/// Positions the four edge phrases. Each text is shifted back from the page centre by its
		/// width over a resource divisor. Each edge line runs along the page margin: left (margin
		/// to top), top, bottom, then right.
		/// </summary>
		private void DrawEdgingTexts(float margin, float rightLeftTopWidth, float rightLeftBottomWidth, float leftRightBottomWidth, float leftRightTopWidth,
			float heightTextWidth, float widthTextWidth, double height, double width, string rightLeftPhraseTop, string heightText, PdfContentByte contentByte,
			float offset, string leftRightPhraseTop, string widthText, string leftRightPhraseBottom, string rightLeftPhraseBottom, BaseFont baseFont)
		{
			var pageHeight = Settings.PageSize.Size.Height;
			var pageWidth = Settings.PageSize.Size.Width;
			// top is the y of the upper margin line in PDF coordinates, where y grows upward from
			// the bottom of the page.
			var top = pageHeight - margin;
			var centreY = pageHeight / ResourceDataReader.ReadSingle(532);
			var centreX = pageWidth / ResourceDataReader.ReadSingle(536);
			var rightLeftTopShift = rightLeftTopWidth / ResourceDataReader.ReadSingle(540);
			var rightLeftBottomShift = rightLeftBottomWidth / ResourceDataReader.ReadSingle(544);
			var leftRightBottomShift = leftRightBottomWidth / ResourceDataReader.ReadSingle(548);
			var leftRightTopShift = leftRightTopWidth / ResourceDataReader.ReadSingle(552);
			var heightTextShift = heightTextWidth / ResourceDataReader.ReadSingle(556);
			var widthTextShift = widthTextWidth / ResourceDataReader.ReadSingle(560);

			// The branch matches SetOrientation. The right-left phrases go on the left and right
			// sides and the left-right phrases on the top and bottom, with each side's rotation
			// read from resources.
			if (height < width)
			{
				DrawEdge(rightLeftPhraseTop, heightText, contentByte, offset, centreY - rightLeftTopShift, ResourceDataReader.ReadInt32(564),
					margin, margin, margin, top, offset, centreY - heightTextShift, baseFont);
				DrawEdge(leftRightPhraseTop, widthText, contentByte, centreX - leftRightTopShift, pageHeight - offset, ResourceDataReader.ReadInt32(568),
					pageWidth - margin, top, margin, top, centreX - widthTextShift, pageHeight - offset, baseFont);
				DrawEdge(leftRightPhraseBottom, widthText, contentByte, centreX + leftRightBottomShift, offset, ResourceDataReader.ReadInt32(572),
					margin, margin, pageWidth - margin, margin, centreX + widthTextShift, offset, baseFont);
				DrawEdge(rightLeftPhraseBottom, heightText, contentByte, pageWidth - offset, centreY + rightLeftBottomShift, ResourceDataReader.ReadInt32(576),
					pageWidth - margin, top, pageWidth - margin, margin, pageWidth - offset, centreY + heightTextShift, baseFont);
			}
			else
			{
				// In the turned case the calls keep the same page sides, but the plain fallback
				// text swaps to the other measurement, matching how SetOrientation swapped them.
				DrawEdge(leftRightPhraseBottom, heightText, contentByte, centreX + leftRightBottomShift, offset, ResourceDataReader.ReadInt32(580),
					margin, margin, pageWidth - margin, margin, centreX + heightTextShift, offset, baseFont);
				DrawEdge(rightLeftPhraseTop, widthText, contentByte, offset, centreY - rightLeftTopShift, ResourceDataReader.ReadInt32(584),
					margin, margin, margin, top, offset, centreY - widthTextShift, baseFont);
				DrawEdge(rightLeftPhraseBottom, widthText, contentByte, pageWidth - offset, centreY + rightLeftBottomShift, ResourceDataReader.ReadInt32(588),
					pageWidth - margin, top, pageWidth - margin, margin, pageWidth - offset, centreY + widthTextShift, baseFont);
				DrawEdge(leftRightPhraseTop, heightText, contentByte, centreX - leftRightTopShift, pageHeight - offset, ResourceDataReader.ReadInt32(592),
					pageWidth - margin, top, margin, top, centreX - heightTextShift, pageHeight - offset, baseFont);
			}
		}

		/// <summary>
		/// Shows the edging phrase and strokes its margin line when the phrase is non-empty.
		/// Otherwise it shows only the bare measurement at the fallback position and draws no line.
		/// </summary>
		private void DrawEdge(string text, string fallbackText, PdfContentByte contentByte, float x, float y, int rotation,
			float lineStartX, float lineStartY, float lineEndX, float lineEndY, float fallbackX, float fallbackY, BaseFont baseFont)
		{
			if (!string.IsNullOrEmpty(text))
			{
				ShowText(contentByte, x, y, baseFont, text, rotation);
				contentByte.MoveTo(lineStartX, lineStartY);
				contentByte.LineTo(lineEndX, lineEndY);
				contentByte.Stroke();
			}
			else
			{
				ShowText(contentByte, fallbackX, fallbackY, baseFont, fallbackText, rotation);
			}
		}

		/// <summary>
		/// Prints one phrase with a resource font size, alignment and text option, using the
		/// writer's run direction so right-to-left jobs render their text correctly.
		/// </summary>
		private void ShowText(PdfContentByte contentByte, float x, float y, BaseFont baseFont, string text, float rotation)
		{
			var textDetailsForLabel = new ColumnText(contentByte.PdfWriter.DirectContent);
			textDetailsForLabel.RunDirection = contentByte.PdfWriter.RunDirection;

			var phraseTextPanel = new Phrase(text, new Font(baseFont, ResourceDataReader.ReadSingle(600)));

			// ShowTextAligned writes to the content byte passed in, at (x, y) with the given
			// rotation in degrees.
			ColumnText.ShowTextAligned(contentByte, ResourceDataReader.ReadInt32(604), phraseTextPanel, x, y, rotation,
				contentByte.PdfWriter.RunDirection, ResourceDataReader.ReadInt32(608));
		}

		/// <summary>
		/// Strokes a single dashed segment and then resets the dash, so the pattern does not carry
		/// over to later strokes on the same DirectContent, such as the next label's edge lines.
		/// </summary>
		private static void DrawDashedLine(PdfContentByte contentByte, float startX, float startY, float endX, float endY)
		{
			contentByte.MoveTo(startX, startY);
			contentByte.SetLineDash(new[] { (float)ResourceDataReader.ReadDouble(620) }, (float)ResourceDataReader.ReadDouble(628));
			contentByte.LineTo(endX, endY);
			contentByte.Stroke();
			contentByte.SetLineDash(ResourceDataReader.ReadSingle(636));
		}

		/// <summary>
		/// The parameters named pageHeight and pageWidth receive the piece's length and width from
		/// CreateSketch. When length is less than width, the right and left edging pair with the
		/// length text and the top and bottom edging with the width text.
		/// </summary>
		private static void SetOrientation(double pageHeight, double pageWidth, IEdgingMaterial rightEdging, string heightText, IEdgingMaterial leftEdging, IEdgingMaterial topEdging, string widthText, IEdgingMaterial bottomEdging, out string rightLeftPhraseTop, out string rightLeftPhraseBottom, out string leftRightPhraseTop, out string leftRightPhraseBottom)
		{
			if (pageHeight < pageWidth)
			{
				rightLeftPhraseTop = CreateCellpart(rightEdging, heightText);
				rightLeftPhraseBottom = CreateCellpart(leftEdging, heightText);
				leftRightPhraseTop = CreateCellpart(topEdging, widthText);
				leftRightPhraseBottom = CreateCellpart(bottomEdging, widthText);
			}
			else
			{
				// In the turned case the top and bottom edging move to the side slots with the
				// width text, and the left and right edging move to the top and bottom slots with
				// the length text.
				rightLeftPhraseTop = CreateCellpart(topEdging, widthText);
				rightLeftPhraseBottom = CreateCellpart(bottomEdging, widthText);
				leftRightPhraseTop = CreateCellpart(leftEdging, heightText);
				leftRightPhraseBottom = CreateCellpart(rightEdging, heightText);
			}
		}

		/// <summary>
		/// Returns an empty string for a side with no edging. Otherwise it returns the measurement
		/// plus ShortName, or plus Name when ShortName is empty.
		/// </summary>
		private static string CreateCellpart(IEdgingMaterial edgingMaterial, string measurementText)
		{
			return edgingMaterial != null ? edgingMaterial.ShortName != "" ? string.Concat(measurementText, StringTable.ReadString(1), edgingMaterial.ShortName) : string.Concat(measurementText, StringTable.ReadString(1), edgingMaterial.Name) : "";
		}

		/// <summary>
		/// Entry point the base report calls to fill the document. It builds the Arial header font
		/// and the barcode font, computes the total label count and emits labels sheet by sheet.
		/// </summary>
		protected override void GenerateContents(Document document, PdfWriter writer)
		{
			var baseFontRegular = _arialFontFactory.Get();
			var arialRegularFont = new Font(baseFontRegular, ResourceDataReader.ReadSingle(640));

			var baseFont = _threeOfNineFontFactory.Get();
			var cellTextFont = new Font(baseFont, ResourceDataReader.ReadSingle(644));

			var unique = 0;
			var processedLabels = 0;
			var offCutConsumed = _processedJobResultsHolder.UniqueOptimizedSheets;
			// With no sheets, a no-data table is added. The loops below then do nothing, because
			// the sequence is empty.
			if (!offCutConsumed.Any())
			{
				document.Add(_noDataTableBuilder.Build());
			}

			// The run direction is set on the writer before any label is drawn, because ShowText
			// reads it back from contentByte.PdfWriter.
			writer.RunDirection = _rightToLeftText.RunDirection;

			// The total label count is the sum over unique sheets of occurrences times panels.
			// Sheets with 3 and 1 occurrences and 4 and 2 panels give 3*4 + 1*2 = 14.
			foreach (var uniqueOptimizedSheet in offCutConsumed)
			{
				for (int counter = 0; counter < uniqueOptimizedSheet.Occurances; counter++)
				{
					unique += uniqueOptimizedSheet.LayoutPanels.Count();
				}
			}

			// Reset here so the sheet counter printed on labels starts from 1 for this generation.
			_processedPanelCount = 0;
			foreach (var uniqueOptimizedSheet in offCutConsumed)
			{
				ThrowFinishedSheetsToFile(document, writer, uniqueOptimizedSheet, ref processedLabels, arialRegularFont, offCutConsumed, unique, baseFontRegular, cellTextFont);
			}
		}

		/// <summary>
		/// Emits labels for every occurrence of one unique sheet. processedLabels is passed by ref
		/// so the label number keeps counting across sheets, and totalCount is the total computed
		/// in GenerateContents.
		/// </summary>
		private void ThrowFinishedSheetsToFile(Document document, PdfWriter writer, IUniqueOptimizedSheet uniqueOptimizedSheet, ref int processedLabels, Font arialHeadersFont, IUniqueOptimizedSheets allUniqueOptimisedSheets, int totalCount, BaseFont baseFontRegular, Font barcodeFont)
		{
			// Each occurrence advances the shared sheet counter. With 2 occurrences and 3 panels,
			// the labels read sheet 1 panels 1 to 3, then sheet 2 panels 1 to 3.
			for (var sheetIndex = 0; sheetIndex < uniqueOptimizedSheet.Occurances; sheetIndex++)
			{
				_processedPanelCount += 1;
				var count = 0;
				foreach (var optimizedPanel in uniqueOptimizedSheet.LayoutPanels)
				{
					// Every panel starts on a fresh page, so each label occupies its own 100x50
					// page.
					document.NewPage();

					count += 1;
					processedLabels += 1;

					// The total sheet count is re-summed over all unique sheets for each panel. It
					// is the same number every time.
					document.Add(GetTopTableForUnique(arialHeadersFont, optimizedPanel,
						allUniqueOptimisedSheets.Sum(s => s.Occurances),
						count,
						uniqueOptimizedSheet.LayoutPanels.Count(),
						processedLabels, totalCount, barcodeFont));

					// The sketch is drawn after the table is added, onto the same current page
					// through the writer's DirectContent.
					CreateSketch(writer, optimizedPanel, baseFontRegular);

					// An extra page break is added only when the last-label test equals a
					// configuration flag. The flag decides whether the break follows the final
					// label or every other label.
					if ((processedLabels == totalCount) == (ResourceDataReader.ReadInt32(692) != 0))
					{
						document.NewPage();
					}
				}
			}
		}
	}
}
