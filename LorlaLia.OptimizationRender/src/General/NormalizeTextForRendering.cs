/*
 * Turns a label anchor given in sheet units into a canvas position and rotation angle for a
 * TextBlock. The point is scaled, shifted by an offset already in canvas units, and turned a
 * quarter turn when the sheet is drawn horizontally. It is then optionally flipped vertically
 * inside the container and moved by the settings offset. One of four branches, chosen by sheet
 * orientation against text orientation, sets the angle to 0 or ±90 and moves the top-left anchor
 * by the measured text size, so the text grows in the requested directions.
 */
using System.Windows;
using System.Windows.Media;
using LorlaLia.OptimizationRender.BaseRenderers.Wpf;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.General
{
	public class NormalizeTextForRendering
	{
		public IRenderVector Normalize(RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior, IRenderPoint point, double unscaledOffsetX, double unscaledOffsetY, double actualWidth, double actualHeight, IOptimizationRenderSettings optimizationRender)
		{
			var x = point.X;
			var y = point.Y;

			var normalizedPoint = new RenderPoint(0, 0);

			// Scale is applied before the offset, so the offset arguments are taken as already
			// being in canvas units.
			x *= optimizationRender.Scale;
			y *= optimizationRender.Scale;

			x += unscaledOffsetX;
			y += unscaledOffsetY;

			if (optimizationRender.Orientation == RenderOrientation.Horizontal)
			{
                // RotateTransform(-90) maps (x, y) to (y, -x), and adding the scaled sheet width
                // brings Y back into the positive range; with scale 2, sheet width 100 and point
                // (10, 30), (20, 60) becomes (60, -20) and then Y = 180.
                var point2Rotate = new Point(x, y);
                RotateTransform rotateTransform = new RotateTransform(-90);
                var transformedPoint = rotateTransform.Transform(point2Rotate);

                normalizedPoint.X = transformedPoint.X;
                normalizedPoint.Y = transformedPoint.Y + (optimizationRender.SheetWidth * optimizationRender.Scale);
			}
			else
			{
				normalizedPoint.X = x;
				normalizedPoint.Y = y;
			}

			if (optimizationRender.InvertY)
			{
				// Mirrors Y inside the container height less twice the offset; once the offset is
				// added below, the result is ContainerHeight - Offset.Y - y, e.g. 500 - 10 - 40 =
				// 450.
				normalizedPoint.Y = (optimizationRender.ContainerHeight -
				                     (optimizationRender.Offset.Y * 2)) - normalizedPoint.Y;
			}

			normalizedPoint.UniformAddition(optimizationRender.Offset);

			double normalizedX = normalizedPoint.X;
			double normalizedY = normalizedPoint.Y;
			double angle = 0;

			// The defaults are swapped: in the unrotated branches, height holds the text width for
			// X shifts and width holds the text height for Y shifts; the rotated branches restore
			// the actual values.
			var width = actualHeight;
			var height = actualWidth;

			if (optimizationRender.Orientation == RenderOrientation.Vertical &&
			    textOrientation == RenderOrientation.Horizontal)
			{
				angle = 0;
				if (horizontalBehavior == RenderTextHorizontalBehavior.GrowRight)
				{
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
				{
					// Puts the text's right edge on the point, e.g. an 80-wide label starts 80 to
					// the left; the equal case below moves it 40.
					normalizedX -= height;
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
				{
					normalizedX -= height/2;
				}
				if (verticalBehavior == RenderTextVerticalBehavior.GrowUp)
				{
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowDown)
				{
					normalizedY -= width;
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
				{
					normalizedY -= width/2;
				}
			}
			else if (optimizationRender.Orientation == RenderOrientation.Vertical &&
			         textOrientation == RenderOrientation.Vertical)
			{
				// The text is turned a quarter turn, with its direction set by InvertY, so
				// horizontal growth now runs along Y and vertical growth along X.
				angle = optimizationRender.InvertY ? 90 : -90;
				width = actualWidth;
				height = actualHeight;
				if (horizontalBehavior == RenderTextHorizontalBehavior.GrowRight)
				{
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
				{
					// After the turn the text's length lies along Y, so growing left moves the
					// anchor by the full text width, negatively when Y is inverted.
					normalizedY += width*(optimizationRender.InvertY ? -1 : 1);
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
				{
					normalizedY += (width/2)*(optimizationRender.InvertY ? -1 : 1);
				}
				if (verticalBehavior == RenderTextVerticalBehavior.GrowUp)
				{
					// GrowUp moves X by the text height only when Y is inverted and GrowDown only
					// when it is not, because the turn direction decides which side of the anchor
					// the turned text already lies on.
					normalizedX += optimizationRender.InvertY ? height : 0;
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowDown)
				{
					normalizedX -= optimizationRender.InvertY ? 0 : height;

				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
				{
					normalizedX -= (height / 2) * (optimizationRender.InvertY ? -1 : 1);
				}
			}
			else if (optimizationRender.Orientation == RenderOrientation.Horizontal &&
			         textOrientation == RenderOrientation.Vertical)
			{
				// Uses the same shifts as the branch for vertical sheets with horizontal text,
				// with no rotation.
				angle = 0;
				if (horizontalBehavior == RenderTextHorizontalBehavior.GrowRight)
				{
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
				{
					normalizedX -= height;
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
				{
					normalizedX -= height/2;
				}
				if (verticalBehavior == RenderTextVerticalBehavior.GrowUp)
				{
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowDown)
				{
					normalizedY -= width;
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
				{
					normalizedY -= width/2;
				}
			}
			else if (optimizationRender.Orientation == RenderOrientation.Horizontal &&
			         textOrientation == RenderOrientation.Horizontal)
			{
				// Mirrors the branch for vertical sheets with vertical text, including the angle
				// and signs that depend on InvertY.
				angle = optimizationRender.InvertY ? 90 : -90;
				width = actualWidth;
				height = actualHeight;
				if (horizontalBehavior == RenderTextHorizontalBehavior.GrowRight)
				{
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
				{
					normalizedY += width*(optimizationRender.InvertY ? -1 : 1);
				}
				else if (horizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
				{
					normalizedY += (width/2)*(optimizationRender.InvertY ? -1 : 1);
				}
				if (verticalBehavior == RenderTextVerticalBehavior.GrowUp)
				{
					normalizedX += optimizationRender.InvertY ? height : 0;
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowDown)
				{
					normalizedX -= optimizationRender.InvertY ? 0 : height;
				}
				else if (verticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
				{
					normalizedX -= (height/2)*(optimizationRender.InvertY ? -1 : 1);
				}
			}

			// For unrotated text on a flipped axis, the top-left anchor sits on the wrong side of
			// the point. Moving Y by the text height again restores the requested Top or Bottom
			// alignment; centred text is already centred on the flipped point.
			if (optimizationRender.InvertY)
			{
				if (optimizationRender.Orientation == RenderOrientation.Vertical)
				{
					if((textOrientation == RenderOrientation.Horizontal &&
					    verticalBehavior == RenderTextVerticalBehavior.GrowUp)) normalizedY -= actualHeight;
					if ((textOrientation == RenderOrientation.Horizontal &&
						verticalBehavior == RenderTextVerticalBehavior.GrowDown)) normalizedY += actualHeight;
				}
				else
				{
					if ((textOrientation == RenderOrientation.Vertical &&
						verticalBehavior == RenderTextVerticalBehavior.GrowUp)) normalizedY -= actualHeight;
					if ((textOrientation == RenderOrientation.Vertical &&
						verticalBehavior == RenderTextVerticalBehavior.GrowDown)) normalizedY += actualHeight;
				}
			}

			// The caller applies the angle as a rotation about the block's top-left corner, so
			// these coordinates are that corner.
			var nPoint = new RenderVector(normalizedX, normalizedY, angle);

			return nPoint;
		}
	}
}
