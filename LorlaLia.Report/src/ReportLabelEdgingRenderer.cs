/*
 * Annotates one panel label in a PDF with its edge banding. Each of the four sides gets one of two
 * treatments: a banded side shows its dimension joined to the banding material's name, with a
 * solid line along that border, while an unbanded side shows only the bare dimension. Holes add
 * filled dots and grooves add dashed lines. DrawEdging is the entry point: it stores the label
 * geometry in instance fields, resolves the four materials by UID, builds and measures the four
 * captions, and then hands everything to DrawPanelFromComputations. That method derives every
 * coordinate from the label box and picks a layout by whether the panel's width is less than its
 * length. All drawing goes through the writer's shared direct content, so the line width, font and
 * dash settings made here carry over to whatever is drawn next on that page.
 */
using System;
using System.Linq;

using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report.Interfaces;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Report
{
	/// <summary>
	/// The layout fields are overwritten at the start of every DrawEdging call, so they only ever
	/// describe the label currently being drawn.
	/// </summary>
	public class ReportLabelEdgingRenderer : IReportLabelEdgingRenderer
	{
		// Offsets For Rendering
		float EdgingFontOffsetWidth;
		float EdgingFontOffsetLength;
		float EdgingOffsetWidth;
		float EdgingOffsetLength;
		/// <summary>
		/// The label box runs from (widthOffset, heightOffset) to (widthOffset + LabelWidth,
		/// heightOffset + LabelHeight), where both offsets are arguments of DrawEdging.
		/// </summary>
		float LabelHeight;
		float LabelWidth;
		float EdgingFontSize;

		/// <summary>
		/// Supplies UsedMaterials.UsedEdgingMaterials, the only list searched for banding
		/// materials; the property below lets it be replaced between calls.
		/// </summary>
		IProcessedJobResultsHolder _processedJobResultsHolder;
		private readonly IConvertMeasurementToText _convertMeasurementToText;

		public ReportLabelEdgingRenderer(IProcessedJobResultsHolder processedJobResultsHolder, IConvertMeasurementToText convertMeasurementToText)
		{
			_convertMeasurementToText = convertMeasurementToText;
			_processedJobResultsHolder = processedJobResultsHolder;
		}

		public IProcessedJobResultsHolder ProcessedJobResultsHolder
		{
			get { return _processedJobResultsHolder; }
			set { _processedJobResultsHolder = value; }
		}

		public void DrawEdging(BaseFont baseFont, PdfWriter pdfWriter, IOptimizedPanel panel, float heightOffset, float widthOffset, float EdgingLineWidth, float EdgingFontSize,
			float EdgingFontOffsetWidth, float EdgingFontOffsetLength, float EdgingOffsetWidth, float EdgingOffsetLength, float LabelHeight, float LabelWidth)
		{
			// Set Offsets For Rendering
			this.EdgingFontOffsetWidth = EdgingFontOffsetWidth;
			this.EdgingFontOffsetLength = EdgingFontOffsetLength;
			this.EdgingOffsetWidth = EdgingOffsetWidth;
			this.EdgingOffsetLength = EdgingOffsetLength;
			this.LabelHeight = LabelHeight;
			this.LabelWidth = LabelWidth;
			this.EdgingFontSize = EdgingFontSize;

			// we only have to render edging, if edging material was set
			if (!_processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.Any()) return;

			IEdgingMaterial materialEdgingLength1;
			IEdgingMaterial materialEdgingLength2;
			IEdgingMaterial materialEdgingWidth1;
			IEdgingMaterial materialEdgingWidth2;

			// GetEdgingMaterial declares its outs in Width, Width, Length, Length order, so
			// passing them here in Length, Length, Width, Width order puts the Length1MaterialUid
			// match into materialEdgingLength1, and likewise for the rest. Each local therefore
			// holds the material of its own UID.
			GetEdgingMaterial(panel, out materialEdgingLength1, out materialEdgingLength2, out materialEdgingWidth1, out materialEdgingWidth2);

			double length = panel.LinkedOptimizationInputPiece.Length;
			double width = panel.LinkedOptimizationInputPiece.Width;

			string lengthAsString = _convertMeasurementToText.ConvertBaseMeasureToString(length);
			string widthAsString = _convertMeasurementToText.ConvertBaseMeasureToString(width);

			string edgingLengthString1, edgingLengthString2, edgingWidthString1, edgingWidthString2;
			GetEdgingStringsForRendering(width, length, materialEdgingWidth2, widthAsString, materialEdgingWidth1, materialEdgingLength1, lengthAsString, materialEdgingLength2, out edgingLengthString1, out edgingLengthString2, out edgingWidthString1, out edgingWidthString2);

			PdfContentByte cb = pdfWriter.DirectContent;
			cb.SetLineWidth(EdgingLineWidth);
			cb.SetFontAndSize(baseFont, EdgingFontSize);

			// The widths of the bare dimensions are needed to centre them on sides that carry no
			// banding.
			float widthAsStringWidth = baseFont.GetWidthPoint(widthAsString, EdgingFontSize);
			float lengthAsStringWidth = baseFont.GetWidthPoint(lengthAsString, EdgingFontSize);

			float edgingWidthString1Width, edgingWidthString2Width, edgingLengthString1Width, edgingLengthString2Width;
			// A caption that is empty gets width 0, so its anchor falls exactly on the side's
			// centre.
			DetermineEdgingStringsWidths(baseFont, edgingWidthString1, EdgingFontSize, edgingWidthString2, edgingLengthString1, edgingLengthString2, out edgingWidthString1Width, out edgingWidthString2Width, out edgingLengthString1Width, out edgingLengthString2Width);

			DrawPanelFromComputations(panel, heightOffset, widthOffset, edgingLengthString1Width, edgingWidthString1Width, edgingWidthString2Width, edgingLengthString2Width, widthAsStringWidth, lengthAsStringWidth, width, length, edgingLengthString1, widthAsString, cb, edgingWidthString1, lengthAsString, edgingWidthString2, edgingLengthString2, baseFont);
		}

		/// <summary>
		/// When width &lt; length, the "length" captions carry the width dimension with the Width2
		/// and Width1 materials, and the "width" captions carry the length dimension with Length1
		/// and Length2. Otherwise each caption keeps its own side. Either way, the greater
		/// dimension lands in the width captions, which are drawn along the top and bottom. For
		/// example, a panel 400 wide and 600 long with only Width1 banded fills edgingLengthString2
		/// alone.
		/// </summary>
		private static void GetEdgingStringsForRendering(double width, double length,
			IEdgingMaterial materialEdgingWidth2, string widthAsString, IEdgingMaterial materialEdgingWidth1,
			IEdgingMaterial materialEdgingLength1, string lengthAsString, IEdgingMaterial materialEdgingLength2, out string edgingLengthString1,
			out string edgingLengthString2, out string edgingWidthString1, out string edgingWidthString2)
		{
			if (width < length)
			{
				edgingLengthString1 = GetEdgingString(materialEdgingWidth2, widthAsString);
				edgingLengthString2 = GetEdgingString(materialEdgingWidth1, widthAsString);
				edgingWidthString1 = GetEdgingString(materialEdgingLength1, lengthAsString);
				edgingWidthString2 = GetEdgingString(materialEdgingLength2, lengthAsString);
			}
			else // Normaler Fall.
			{
				edgingLengthString1 = GetEdgingString(materialEdgingLength1, lengthAsString);
				edgingLengthString2 = GetEdgingString(materialEdgingLength2, lengthAsString);
				edgingWidthString1 = GetEdgingString(materialEdgingWidth1, widthAsString);
				edgingWidthString2 = GetEdgingString(materialEdgingWidth2, widthAsString);
			}
		}

		/// <summary>
		/// A null material returns an empty string, which marks the side as unbanded further on.
		/// Otherwise the result is the dimension, " x ", and ShortName, or Name when ShortName is
		/// empty. For example, "600" with ShortName "ABS" gives "600 x ABS".
		/// </summary>
		private static string GetEdgingString(IEdgingMaterial edgingWidth1,
			string lengthAsString)
		{
			return edgingWidth1 != null
				? edgingWidth1.ShortName != "" ? lengthAsString + " x " + edgingWidth1.ShortName : lengthAsString + " x " + edgingWidth1.Name
				: "";
		}

		/// <summary>
		/// Each out receives the first used edging material whose UID matches, or null if none
		/// does; note that the out named Width1 is matched against Length1MaterialUid, and so on.
		/// </summary>
		private void GetEdgingMaterial(IOptimizedPanel panel, out IEdgingMaterial materialEdgingWidth1,
			out IEdgingMaterial materialEdgingWidth2, out IEdgingMaterial materialEdgingLength1, out IEdgingMaterial materialEdgingLength2)
		{
			materialEdgingWidth1 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
				m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid);

			materialEdgingWidth2 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
				m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid);

			materialEdgingLength1 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
				m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid);

			materialEdgingLength2 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
				m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid);
		}

		/// <summary>
		/// Widths are in points at EdgingFontSize; the BaseFont arrives under the name cb.
		/// </summary>
		private static void DetermineEdgingStringsWidths(BaseFont cb, string edgingWidthString1, float EdgingFontSize, string edgingWidthString2,
			string edgingLengthString1, string edgingLengthString2, out float edgingWidthString1Width, out float edgingWidthString2Width,
			out float edgingLengthString1Width, out float edgingLengthString2Width)
		{
			edgingWidthString1Width = 0;
			edgingWidthString2Width = 0;
			edgingLengthString1Width = 0;
			edgingLengthString2Width = 0;

			if (!string.IsNullOrEmpty(edgingWidthString1))
			{
				edgingWidthString1Width = cb.GetWidthPoint(edgingWidthString1, EdgingFontSize);
			}

			if (!string.IsNullOrEmpty(edgingWidthString2))
			{
				edgingWidthString2Width = cb.GetWidthPoint(edgingWidthString2, EdgingFontSize);
			}

			if (!string.IsNullOrEmpty(edgingLengthString1))
			{
				edgingLengthString1Width = cb.GetWidthPoint(edgingLengthString1, EdgingFontSize);
			}

			if (!string.IsNullOrEmpty(edgingLengthString2))
			{
				edgingLengthString2Width = cb.GetWidthPoint(edgingLengthString2, EdgingFontSize);
			}
		}

		/// <summary>
		/// A non-empty edgingString means the side is banded: its caption goes at placeFrom and a
		/// solid line is stroked from startAt to endAt. Otherwise only descString, the bare
		/// dimension, goes at placeFor, with no line. Both cases use the same rotation.
		/// </summary>
		private void RenderEdgingString(string edgingString, string descString, PdfContentByte cb,
			float placeFrom_x, float placeFrom_y, int rotation, float startAt_x, float startAt_y, float endAt_x, float endAt_y,
			float placeFor_x, float placeFor_y, BaseFont baseFont)
		{
			if (!string.IsNullOrEmpty(edgingString))
			{
				RenderCenteredDesc(cb, placeFrom_x, placeFrom_y, edgingString, rotation, baseFont);

				cb.MoveTo(startAt_x, startAt_y);
				cb.LineTo(endAt_x, endAt_y);
				cb.Stroke();
			}
			else
			{
				RenderCenteredDesc(cb, placeFor_x, placeFor_y, descString, rotation, baseFont);
			}
		}

		/// <summary>
		/// The text is left-aligned at the anchor and rotated counter-clockwise by rotation
		/// degrees. Any centring comes from the caller moving the anchor back by half the measured
		/// width along the direction the text runs. The phrase is set at EdgingFontSize.
		/// </summary>
		private void RenderCenteredDesc(PdfContentByte cb, float placeFrom_x, float placeFrom_y, string edgingString,
			int rotation, BaseFont baseFont)
		{
			ColumnText ct = new ColumnText(cb.PdfWriter.DirectContent)
			{
				RunDirection = cb.PdfWriter.RunDirection
			};
			Phrase description = new Phrase(edgingString,
				new Font(baseFont, EdgingFontSize));
			ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, description, placeFrom_x, placeFrom_y, rotation, cb.PdfWriter.RunDirection, 0);
		}

		private void DrawPanelFromComputations(IOptimizedPanel panel, float heightOffset, float widthOffset,
			float edgingLengthString1Width, float edgingWidthString1Width, float edgingWidthString2Width, float edgingLengthString2Width,
			float widthAsStringWidth, float lengthAsStringWidth, double width, double length,
			string edgingLengthString1, string widthAsString, PdfContentByte cb, string edgingWidthString1, string lengthAsString,
			string edgingWidthString2, string edgingLengthString2, BaseFont baseFont)
		{
			// line_extra insets groove lines from the banding lines; holeSize is the dot's
			// diameter, and holeOffset (3) places a dot astride a line on one axis.
			int line_extra = 2;
			int holeSize = 6;
			int holeOffset = holeSize / 2;

			// positions of texts and lines along the label borders
			float leftText_x = EdgingFontSize + widthOffset + EdgingFontOffsetWidth;
			float bottomText_y = EdgingFontSize + heightOffset + EdgingFontOffsetLength;
			float leftLine_x = EdgingOffsetWidth + widthOffset;
			float bottomLine_y = EdgingOffsetLength + heightOffset;

			float offsetHeight = LabelHeight / 2f;
			float offsetWidth = LabelWidth / 2f;
			float edgingLengthString1WidthHalf = edgingLengthString1Width / 2f;
			float edgingWidthString1WidthHalf = edgingWidthString1Width / 2f;
			float edgingWidthString2WidthHalf = edgingWidthString2Width / 2f;
			float edgingLengthString2WidthHalf = edgingLengthString2Width / 2f;
			float widthAsStringWidthHalf = widthAsStringWidth / 2f;
			float lengthAsStringWidthHalf = lengthAsStringWidth / 2f;

			// center_x, middle_x and center_y are the label's midpoint, so each caption is shifted
			// from them by half its own width.
			float center_y = offsetHeight + heightOffset;
			float edgingLengthString1_y = center_y - edgingLengthString1WidthHalf;
			float center_x = offsetWidth + widthOffset;
			// At 0 degrees the text runs rightward. With LabelWidth 200, widthOffset 10 and a
			// 40-point caption, center_x is 110 and the anchor is 90, so the caption spans 90 to
			// 130.
			float edgingWidthString1_x = center_x - edgingWidthString1WidthHalf;
			// This mirrors bottomText_y, measured down from the top edge by the font size and font
			// offset.
			float topText_y = LabelHeight - EdgingFontSize + heightOffset - EdgingFontOffsetLength;
			float middle_x = offsetWidth + widthOffset;
			// At 180 degrees the text runs leftward and upside down, so the anchor sits half a
			// width to the right of centre.
			float edgingWidthString2_x = middle_x + edgingWidthString2WidthHalf;
			float rightLine_x = LabelWidth + widthOffset - EdgingOffsetWidth;
			float rightText_x = LabelWidth - EdgingFontSize + widthOffset - EdgingFontOffsetWidth;
			// At 270 degrees the text runs downward, so the anchor sits above centre; at 90
			// degrees (edgingLengthString1_y) it runs upward from below centre.
			float edgingLengthString2_y = offsetHeight + edgingLengthString2WidthHalf + heightOffset;
			float lengthAsStringTop_y = offsetHeight + lengthAsStringWidthHalf + heightOffset;
			float widthAsStringTop_y = offsetHeight + widthAsStringWidthHalf + heightOffset;
			float topLine_y = LabelHeight - EdgingOffsetLength + heightOffset;
			// topLine_y and upperLine_y evaluate to the same value, and both are used for the top
			// banding line.
			float upperLine_y = LabelHeight + heightOffset - EdgingOffsetLength;

			// Portrait layout: Width2 is drawn on the left, Width1 on the right, Length1 on top
			// and Length2 on the bottom. Holes and grooves below follow the same side mapping.
			if (width < length)
			{
				float lengthAsStringRight_x = offsetWidth + lengthAsStringWidthHalf + widthOffset;
				float lengthAsStringLeft_x = offsetWidth - lengthAsStringWidthHalf + widthOffset;
				float widthAsStringBottom_y = offsetHeight - widthAsStringWidthHalf + heightOffset;

				RenderEdgingString(edgingLengthString1, widthAsString, cb, leftText_x, edgingLengthString1_y, 90, leftLine_x, bottomLine_y, leftLine_x, upperLine_y, leftText_x, widthAsStringBottom_y, baseFont);
				RenderEdgingString(edgingWidthString1, lengthAsString, cb, edgingWidthString1_x, topText_y, 0, rightLine_x, upperLine_y, leftLine_x, upperLine_y, lengthAsStringLeft_x, topText_y, baseFont);
				RenderEdgingString(edgingWidthString2, lengthAsString, cb, edgingWidthString2_x, bottomText_y, 180, leftLine_x, bottomLine_y, rightLine_x, bottomLine_y, lengthAsStringRight_x, bottomText_y, baseFont);
				RenderEdgingString(edgingLengthString2, widthAsString, cb, rightText_x, edgingLengthString2_y, 270, rightLine_x, topLine_y, rightLine_x, bottomLine_y, rightText_x, widthAsStringTop_y, baseFont);

				// The dot's lower-left corner is at rightLine_x - 3, so the 6-point dot straddles
				// the right banding line and rises from center_y.
				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.HolesWidth1.Trim()))
				{
					DrawHoles(cb, rightLine_x - holeOffset, center_y, holeSize);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.HolesLength1.Trim()))
				{
					DrawHoles(cb, center_x, upperLine_y - holeOffset, holeSize);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.HolesWidth2.Trim()))
				{
					DrawHoles(cb, leftLine_x - holeOffset, center_y, holeSize);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.HolesLength2.Trim()))
				{
					DrawHoles(cb, middle_x, bottomLine_y - holeOffset, holeSize);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth2.Trim()))
				{
					RenderGroovingInfo(cb, leftLine_x + line_extra, bottomLine_y + line_extra, leftLine_x + line_extra, upperLine_y - line_extra);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.Grooving.GroovingLength1.Trim()))
				{
					// This top groove runs from 2 points inside the right line to 2 points inside
					// the left line, like the other grooves.
					RenderGroovingInfo(cb, rightLine_x - line_extra, upperLine_y - line_extra, leftLine_x + line_extra, upperLine_y - line_extra);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth1.Trim()))
				{
					RenderGroovingInfo(cb, rightLine_x - line_extra, topLine_y - line_extra, rightLine_x - line_extra, bottomLine_y + line_extra);
				}

				if (!string.IsNullOrEmpty(panel.LinkedOptimizationInputPiece.Grooving.GroovingLength2.Trim()))
				{
					RenderGroovingInfo(cb, leftLine_x + line_extra, bottomLine_y + line_extra, rightLine_x - line_extra, bottomLine_y + line_extra);
				}
			}
			else
			{
				// Landscape layout: Length1 is drawn on the left, Length2 on the right, Width1 on
				// top and Width2 on the bottom, with holes and grooves on the same sides.
				float widthAsStringRight_x = offsetWidth + widthAsStringWidthHalf + widthOffset;
				float lengthAsStringBottom_y = offsetHeight - lengthAsStringWidthHalf + heightOffset;
				float widthAsStringLeft_x = offsetWidth - widthAsStringWidthHalf + widthOffset;

				RenderEdgingString(edgingWidthString2, widthAsString, cb, edgingWidthString2_x, bottomText_y, 180, leftLine_x, bottomLine_y, rightLine_x, bottomLine_y, widthAsStringRight_x, bottomText_y, baseFont);
				RenderEdgingString(edgingLengthString1, lengthAsString, cb, leftText_x, edgingLengthString1_y, 90, leftLine_x, bottomLine_y, leftLine_x, topLine_y, leftText_x, lengthAsStringBottom_y, baseFont);
				RenderEdgingString(edgingLengthString2, lengthAsString, cb, rightText_x, edgingLengthString2_y, 270, rightLine_x, topLine_y, rightLine_x, bottomLine_y, rightText_x, lengthAsStringTop_y, baseFont);
				RenderEdgingString(edgingWidthString1, widthAsString, cb, edgingWidthString1_x, topText_y, 0, rightLine_x, topLine_y, leftLine_x, topLine_y, widthAsStringLeft_x, topText_y, baseFont);

				// These hole and groove strings are tested like the portrait ones, so a value of
				// only spaces draws no mark.
				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.HolesLength1))
				{
					DrawHoles(cb, leftLine_x - holeOffset, center_y, holeSize);
				}

				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.HolesWidth1))
				{
					DrawHoles(cb, center_x, upperLine_y - holeOffset, holeSize);
				}

				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.HolesLength2))
				{
					DrawHoles(cb, rightLine_x - holeOffset, center_y, holeSize);
				}

				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.HolesWidth2))
				{
					DrawHoles(cb, middle_x, bottomLine_y - holeOffset, holeSize);
				}

				// The groove coordinates repeat the portrait branch, side for side; only which
				// field drives each side differs.
				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.Grooving.GroovingLength1))
				{
					RenderGroovingInfo(cb, leftLine_x + line_extra, bottomLine_y + line_extra, leftLine_x + line_extra, upperLine_y - line_extra);
				}

				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth1))
				{
					RenderGroovingInfo(cb, rightLine_x - line_extra, upperLine_y - line_extra, leftLine_x + line_extra, upperLine_y - line_extra);
				}

				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.Grooving.GroovingLength2))
				{
					RenderGroovingInfo(cb, rightLine_x - line_extra, topLine_y - line_extra, rightLine_x - line_extra, bottomLine_y + line_extra);
				}

				if (!string.IsNullOrWhiteSpace(panel.LinkedOptimizationInputPiece.Grooving.GroovingWidth2))
				{
					RenderGroovingInfo(cb, leftLine_x + line_extra, bottomLine_y + line_extra, rightLine_x - line_extra, bottomLine_y + line_extra);
				}
			}
		}

		/// <summary>
		/// Strokes a line with a dash pattern of 2 points on and 2 points off. The pattern must be
		/// reset afterwards because cb is the shared direct content, and later banding lines would
		/// otherwise come out dashed.
		/// </summary>
		private static void RenderGroovingInfo(PdfContentByte cb, float placeFrom_x, float placeFrom_y, float startAt_x, float startAt_y)
		{
			cb.MoveTo(placeFrom_x, placeFrom_y);
			cb.SetLineDash(new float[] { 2f }, 0f);
			cb.LineTo(startAt_x, startAt_y);
			cb.Stroke();
			cb.SetLineDash(1f); // reset to simple no dashes
		}

		/// <summary>
		/// The ellipse's bounding square has its lower-left corner at the given point and a side
		/// equal to the last argument, which receives holeSize despite its name. It is filled with
		/// the current fill colour and has no outline.
		/// </summary>
		private void DrawHoles(PdfContentByte cb, float placeFrom_x, float placeFrom_y, float EdgingFontSize)
		{
			cb.Ellipse(placeFrom_x, placeFrom_y, placeFrom_x + EdgingFontSize,
				placeFrom_y + EdgingFontSize);
			cb.Fill();
		}
	}
}
