/*
 * Draws a placed panel's width label along its top and its height label along its side.
 * DrawPanelOutsideDimensions passes through surfaces, which turns the edging offset and the scaled
 * edging thickness into margins and offsets. drawDimension then checks each label's display
 * setting and fit test, and drawTop and drawSide place the text through the base renderer's
 * DrawLabel. The fit tests compare free space inside the scaled panel with text sizes measured by
 * the renderer, using the same converter that formats the labels.
 */
using System.Windows.Media;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizationRender
{
	public class SheetPanelDimensionRenderer
	{
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		private readonly IBaseRenderer _renderer;

		public SheetPanelDimensionRenderer(
			IConvertMeasurementToText convertMeasurementToText,
			IBaseRenderer renderer)
		{
			_convertMeasurementToText = convertMeasurementToText;
			_renderer = renderer;
		}

		public void DrawPanelOutsideDimensions(IOptimizedPanel panel, double edgingLineThickness, double edgingOffset, string optimizedPieceSymbol, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			surfaces(panel, edgingLineThickness, edgingOffset, optimizedPieceSymbol, optimizationRenderSettingsGeneral);
		}

		/// <summary>
		/// The top and side labels are decided separately, so one can be drawn while the other is
		/// hidden.
		/// </summary>
		private void drawDimension(
			IOptimizedPanel panel,
			double verticalSideLineThickness,
			double horizontalLineThickness,
			double edgingLineThickness,
			double horizontalSideLineThickness,
			double verticalLineThickness,
			string optimizedPieceSymbol,
			IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			if (optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionTop)
			{
				if (pieceLabelTopCanFit(panel, verticalSideLineThickness, horizontalLineThickness, edgingLineThickness, optimizationRenderSettingsGeneral, optimizedPieceSymbol))
				{
					drawTop(panel, horizontalLineThickness, verticalSideLineThickness,
							optimizationRenderSettingsGeneral);
				}
			}
			if (optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionSide)
			{
				if (pieceLabelSideCanFit(panel, horizontalSideLineThickness, verticalLineThickness, edgingLineThickness, optimizationRenderSettingsGeneral, optimizedPieceSymbol))
				{
					drawSide(panel, verticalLineThickness, horizontalSideLineThickness,
					         optimizationRenderSettingsGeneral);
				}
			}
		}

		/// <summary>
		/// Computes margin = piece-line offset = 10 + edgingOffsetMm, and both thicknesses =
		/// edgingLineThicknessMm × LineThicknessScale. Example: offset 2, thickness 1, scale 3
		/// gives 12, 12, 3 and 3. Arguments go by position, so drawDimension receives the scaled
		/// thickness as verticalSideLineThickness, the margin as horizontalLineThickness, the raw
		/// offset as edgingLineThickness, the scaled thickness as horizontalSideLineThickness and
		/// the piece-line offset as verticalLineThickness.
		/// </summary>
		private void surfaces(IOptimizedPanel panel, double edgingLineThicknessMm, double edgingOffsetMm, string optimizedPieceSymbol, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			double piecelineThicknessOffset = 10;
			var margin = 10.0d;

			margin += edgingOffsetMm;
			double edgingLineThickness = edgingLineThicknessMm*_renderer.OptimizationRenderSettings.LineThicknessScale;
			piecelineThicknessOffset += edgingOffsetMm;
			double lineThickness = edgingLineThicknessMm * _renderer.OptimizationRenderSettings.LineThicknessScale;
			drawDimension(panel, edgingLineThickness, margin, edgingOffsetMm, lineThickness, piecelineThicknessOffset, optimizedPieceSymbol, optimizationRenderSettingsGeneral);
		}

		/// <summary>
		/// Anchors the width text at the panel's horizontal centre, horizontalLineThickness below
		/// its top. Example: Left 100 and Width 600 give 400. The offset moves the label down by
		/// the outer part of the piece outline plus piecelineThicknessOffset. pxY carries the
		/// Left-based value and is passed first.
		/// </summary>
		private void drawTop(IOptimizedPanel panel, double horizontalLineThickness, double piecelineThicknessOffset, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var topText = _convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Width);
			double vDimensionOffset = calculatePieceLineThicknessOffset((optimizationRenderSettingsGeneral.LineThicknessPiece) * _renderer.OptimizationRenderSettings.LineThicknessScale, _renderer.OptimizationRenderSettings.LinePlacement) + piecelineThicknessOffset;
			var halfway = 2;
			var pxY = panel.Position.Left + panel.Position.Width/halfway;
			var pxX = (panel.Position.Top + horizontalLineThickness);
			_renderer.DrawLabel(
				new RenderPoint(pxY, pxX),
				new RenderPoint(0, vDimensionOffset),
				topText,
				optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop,
				RenderOrientation.Horizontal,
				RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
				RenderTextVerticalBehavior.GrowDown,
				ColourExtensionMethods.ColourFromHex(optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionTop, Colors.Black));
		}

		/// <summary>
		/// Anchors the height text at verticalLineThickness in from the left and at the vertical
		/// middle, offset sideways by the outer outline part plus piecelineThicknessOffset. The
		/// text goes Below when the overall render orientation is vertical, and Left otherwise.
		/// </summary>
		private void drawSide(IOptimizedPanel panel, double verticalLineThickness, double piecelineThicknessOffset, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var sideText = _convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Height);
			double hDimensionOffset = calculatePieceLineThicknessOffset((optimizationRenderSettingsGeneral.LineThicknessPiece)*_renderer.OptimizationRenderSettings.LineThicknessScale, 
				_renderer.OptimizationRenderSettings.LinePlacement) + piecelineThicknessOffset;
			var halfway = 2;
			var pxY = panel.Position.Left + (verticalLineThickness );
			var pxX = panel.Position.Top + panel.Position.Height/halfway;
			_renderer.DrawLabel(
				new RenderPoint(pxY, pxX),
				new RenderPoint(hDimensionOffset, 0),
				sideText,
				optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide,
				RenderOrientation.Vertical, 
                    RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                    _renderer.OptimizationRenderSettings.Orientation == RenderOrientation.Vertical
					? RenderTextVerticalBehavior.GrowDown
					: RenderTextVerticalBehavior.GrowUp,
				   ColourExtensionMethods.ColourFromHex(optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionSide, Colors.Black)
				);
		}

		/// <summary>
		/// Returns how much of the piece outline lies outside the panel edge. For thickness 4:
		/// OutSide gives 4, Centre gives 2, and InSide or any other placement gives 0.
		/// </summary>
		private double calculatePieceLineThicknessOffset(double trueLineThickness, RenderLinePlacement renderLinePlacement)
		{
			if (renderLinePlacement == RenderLinePlacement.Outside) { return trueLineThickness; }
			if (renderLinePlacement == RenderLinePlacement.Middle) { return trueLineThickness/2; }
			if (renderLinePlacement == RenderLinePlacement.Inside) { return 0;}
			return 0;
		}

		/// <summary>
		/// Vertical room is half the scaled height minus half the piece label's height and both
		/// thicknesses, and it must hold the dimension text's height. Horizontal room is half the
		/// scaled width minus the scaled edging, and it must hold half the width text, since that
		/// text is centred. Example: Scale 1, height 300, label height 20, thicknesses 3 and 12
		/// give 150-10-3-12 = 125. verticalSideLineThickness is subtracted as given, while the
		/// horizontal one is multiplied by Scale first.
		/// </summary>
		private bool pieceLabelTopCanFit(IOptimizedPanel panel, double verticalSideLineThickness, double horizontalLineThickness, double edgingLineThickness, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, string pieceLabel)
		{
			if (!optimizationRenderSettingsGeneral.HideDimensionsThatCanNotFitWithinThePanel) { return true; }

			var scaledEdgingThickness = edgingLineThickness*_renderer.OptimizationRenderSettings.Scale;
			var scaledHorizontalThickness = horizontalLineThickness*_renderer.OptimizationRenderSettings.Scale;
			var panelHeight = panel.Position.Height*_renderer.OptimizationRenderSettings.Scale;
			var panelWidth = panel.Position.Width*_renderer.OptimizationRenderSettings.Scale;

			var pieceLabelHeight = _renderer.GetTextHeight(pieceLabel, optimizationRenderSettingsGeneral.FontSizeLabelPiece);
			var freeSpaceTop = panelHeight/2 - pieceLabelHeight/2 - verticalSideLineThickness - scaledHorizontalThickness;
			var freeSpaceLeft = panelWidth/2 - scaledEdgingThickness*1;
			var freeSpaceRight = panelWidth/2 - scaledEdgingThickness*1;
			var freeSpaceSides = System.Math.Min(freeSpaceLeft, freeSpaceRight);
			var pieceDimensionLabelHeight = _convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Height);
			var heightPieceDimensionLabel = _renderer.GetTextHeight(pieceDimensionLabelHeight, optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop);
			var pieceDimensionLabelWidth = _convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Width);
			var widthPieceDimensionLabel = (_renderer.GetTextWidth(pieceDimensionLabelWidth, optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop))/2;

			return freeSpaceTop >= heightPieceDimensionLabel && freeSpaceSides >= widthPieceDimensionLabel;
		}

		/// <summary>
		/// The side label runs upright, so horizontal room, half the scaled width minus half the
		/// piece label's width and both thicknesses, must hold the height text's height, and
		/// vertical room, half the scaled height minus the scaled edging, must hold half that text's
		/// width. Both Min arguments are the same expression.
		/// </summary>
		private bool pieceLabelSideCanFit(IOptimizedPanel panel, double horizontalSideLineThickness, double verticalLineThickness, double edgingLineThickness, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, string pieceLabel)
		{
			if (!optimizationRenderSettingsGeneral.HideDimensionsThatCanNotFitWithinThePanel) { return true; }

			double scaledEdgingThickness = edgingLineThickness * _renderer.OptimizationRenderSettings.Scale;
			var scaledVerticalThickness = verticalLineThickness*_renderer.OptimizationRenderSettings.Scale;
			var panelHeight = panel.Position.Height*_renderer.OptimizationRenderSettings.Scale;
			var panelWidth = panel.Position.Width*_renderer.OptimizationRenderSettings.Scale;

			var widthPieceDimensionLabelText = _renderer.GetTextWidth(pieceLabel, optimizationRenderSettingsGeneral.FontSizeLabelPiece);
			var freeSpaceSide = panelWidth/2 - widthPieceDimensionLabelText/2 - horizontalSideLineThickness - scaledVerticalThickness;
			var freeSpaceSides = System.Math.Min(panelHeight/2 - scaledEdgingThickness*1, panelHeight/2 - scaledEdgingThickness*1);
			var pieceDimensionLabelHeight = _convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Height);
			var heightPieceDimensionLabel = _renderer.GetTextHeight(pieceDimensionLabelHeight, optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide);
			var widthPieceDimensionLabel = (_renderer.GetTextWidth(pieceDimensionLabelHeight, optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide))/2;

			return freeSpaceSides >= widthPieceDimensionLabel && freeSpaceSide >= heightPieceDimensionLabel;
		}
	}
}
