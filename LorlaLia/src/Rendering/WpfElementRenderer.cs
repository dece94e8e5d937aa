/*
 * Draws sheet layout rectangles, lines and text labels as WPF shapes on a caller-supplied Canvas.
 * Each shape is added as a child in call order, so later draws paint over earlier ones. Rectangles
 * are placed by NormalizeRectangleForRendering, which scales, rotates, flips and offsets them.
 * Lines and labels use normalizing helpers inherited from ElementRendererBase. Text is measured by
 * laying out a detached TextBlock, so its size is known before placement. All placement settings
 * are fixed in the constructor.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace LorlaLia.Rendering
{
    public class WpfElementRenderer : ElementRendererBase
    {

        /// <summary>
        /// Every drawn element is appended to this canvas's Children; nothing here removes or
        /// reorders them.
        /// </summary>
        Canvas _displayCanvas;

        #region CONSTRUCTOR
        /// <summary>
        /// Only the canvas, offsets, scale and sheet width are stored; the height argument is not
        /// kept.
        /// </summary>
        public WpfElementRenderer(Canvas displayCanvas, double offsetTop, double offsetLeft, double scale, double sheetHeight, double sheetWidth)
        {
            _displayCanvas = displayCanvas;

            OffsetLeft = offsetLeft;
            OffsetTop = offsetTop;
            ContainerHeight = 0;
            SheetWidth = sheetWidth;
            // With InvertY false, NormalizeRectangleForRendering always applies its y-axis flip.
            InvertY = false;
            Scale = scale;
            // Vertical makes every rectangle go through the -90 degree rotation branch.
            Orientation = RenderOrientation.Vertical;
            // Inside selects the half-thickness widening in NormalizeRectangleForRendering.
            LinePlacement = RenderLinePlacement.Inside;
        }
        #endregion

        #region DRAWING
        public override void DrawRectangle(double X, double Y, double Length, double Width, System.Windows.Media.Color LineColour, double LineThickness, System.Windows.Media.Color FillColour)
        {

            double orientedX;
            double orientedY;
            double orientedLength;
            double orientedWidth;

            // The outputs already include scale, rotation, flip, offsets and stroke widening, so
            // they go straight onto the canvas.
            NormalizeRectangleForRendering(X, Y, Length,Width, LineThickness, out orientedX, out orientedY, out orientedLength, out orientedWidth);


            Rectangle rec = new Rectangle();
            // Turning rounding off keeps fractional scaled coordinates, so adjacent pieces do not
            // snap to different pixels.
            rec.UseLayoutRounding = false;
            // orientedWidth is the canvas width and orientedLength the height; in the vertical
            // case they hold the swapped input sizes.
            rec.Width = orientedWidth;
            rec.Height = orientedLength;
            rec.Stroke = new SolidColorBrush(LineColour);
            rec.StrokeThickness = LineThickness;
            rec.Fill = new SolidColorBrush(FillColour);
            
            Canvas.SetLeft(rec, orientedX);
            Canvas.SetTop(rec, orientedY);
            _displayCanvas.Children.Add(rec);
        }

        public override void DrawLine(double StartX, double StartY, double EndX, double EndY, double UnscaledOffsetX, double UnscaledOffsetY, System.Windows.Media.Color Colour, double Thickness,System.Windows.Media.DoubleCollection DashPattern)
        {

            //Normalise for orientation, rendering location, and scale
            double outStartX;
            double outStartY;
            double outEndX;
            double outEndY;
            NormalizeLineForRendering(StartX, StartY, EndX, EndY, UnscaledOffsetX, UnscaledOffsetY, out outStartX, out outStartY, out outEndX, out outEndY);


            Line line = new Line() { X1 = outStartX, Y1 = outStartY, X2 = outEndX, Y2 = outEndY, StrokeThickness = Thickness, Stroke = new SolidColorBrush(Colour) };
            // A null pattern becomes an empty collection, which draws a solid line.
            line.StrokeDashArray = DashPattern ?? new DoubleCollection();
            _displayCanvas.Children.Add(line);
            
        }
        #endregion

        #region LABELS
        public override void DrawLabel(double StartX, double StartY, double UnscaledOffsetX, double UnscaledOffsetY, string Text, double FontSize, RenderOrientation TextOrientation, RenderTextHorizontalBehavior HorizontalBehavior, RenderTextVerticalBehavior VerticalBehavior, System.Windows.Media.Color FillColour)
        {

            TextBlock text = new TextBlock() { Width = double.NaN, Height = double.NaN, TextAlignment = TextAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Text = Text, FontSize = FontSize, Foreground = new SolidColorBrush(FillColour) };
            // Measuring with unbounded space and arranging at the desired size fills ActualWidth
            // and ActualHeight before the block is on the canvas.
            text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            text.Arrange(new Rect(text.DesiredSize));

            double rotation = 0;
            double outStartX;
            double outStartY;
            // The measured size lets the helper shift the start point for the requested horizontal
            // and vertical text behaviour.
            NormalizeTextForRendering(TextOrientation, HorizontalBehavior, VerticalBehavior, StartX, StartY, UnscaledOffsetX, UnscaledOffsetY, text.ActualWidth, text.ActualHeight, out rotation, out outStartX, out outStartY);
            // With the default transform origin, the rotation turns the text about its top-left
            // corner, the point set by Canvas.SetLeft and SetTop.
            RotateTransform rotationTransform = new RotateTransform(rotation);

            //Apply transformations
            text.RenderTransform = rotationTransform;

            //Set position
            Canvas.SetLeft(text, outStartX);
            Canvas.SetTop(text, outStartY);
            
            int index = _displayCanvas.Children.Add(text);

        }
        #endregion

        #region CONVERSIONS
        protected override void NormalizeRectangleForRendering(double X, double Y, double Length, double Width, double LineThickness,out double orientedX, out double orientedY,out double orientedLength,out double orientedWidth)
        {

            //Normalize rendering based on scale 
            X = X * Scale;
            Y = Y * Scale;
            Length = Length * Scale; 
            Width = Width * Scale;

            switch (Orientation)
            {
                case RenderOrientation.Vertical:
                    {
                        Point scaledPoint = new Point(X,Y);
                        // A -90 degree rotation maps (x, y) to (y, -x). For example, Scale 2 with
                        // X 10, Y 5, Length 30, Width 20 scales to (20, 10) and rotates to (10,
                        // -20).
                        RotateTransform rotate = new RotateTransform(-90);
                        Point rotatedPoint = rotate.Transform(scaledPoint);
                        orientedX = rotatedPoint.X;
                        // The rotated y is negative, so adding the scaled sheet width brings it
                        // back onto the sheet. Continuing the example with SheetWidth 100 gives
                        // -20 + 200 - 40 = 140.
                        orientedY = rotatedPoint.Y + (SheetWidth * Scale) - Width; //move the y down the width of the sheet
                        // Rotation swaps the sides: the input width becomes the height and the
                        // input length becomes the width.
                        orientedLength = Width;
                        orientedWidth = Length;
                        break;
                    }
                default: //Horizontal 
                    {
                        orientedX = X;
                        orientedY = Y;
                        orientedLength = Length;
                        orientedWidth = Width;
                        break;
                    }
            }

            //Invert y-axis
            if (!InvertY)
            {
                // This mirrors the top edge within ContainerHeight less twice OffsetTop, and
                // subtracts the height so the far edge becomes the new top.
                orientedY = ContainerHeight - (OffsetTop * 2) - orientedY - orientedLength;
            }

            //Horizontal displacement
            orientedX = orientedX + OffsetLeft;

            //Vertical displacement
            orientedY = orientedY + OffsetTop;

            //Adjust location based on line placement (to align with endpoints to test)
            switch (LinePlacement)
            {
                // WPF draws a Rectangle's stroke inside its bounds. Growing the bounds by half the
                // thickness on each side centres the stroke on the true edge. With thickness 2, x
                // and y move back 1 and both sizes grow by 2.
                case RenderLinePlacement.Inside:
                    {
                        orientedX = orientedX - (LineThickness / 2);
                        orientedY = orientedY - (LineThickness / 2);
                        orientedLength = orientedLength + LineThickness;
                        orientedWidth = orientedWidth + LineThickness;
                        break;
                    }
                // The stroke stays entirely within the piece's own bounds.
                case RenderLinePlacement.Middle:
                    {
                        //no adjustment necessary
                        break;
                    }
                // Growing by a full thickness on each side puts the whole stroke outside the true
                // edge.
                case RenderLinePlacement.Outside:
                    {
                        orientedX = orientedX - LineThickness;
                        orientedY = orientedY - LineThickness;
                        orientedLength = orientedLength + (LineThickness * 2);
                        orientedWidth = orientedWidth + (LineThickness * 2);
                        break;
                    }
            }

        }
        #endregion

        #region MEASUREMENT

        /// <summary>
        /// This uses the same detached measure-and-arrange layout as DrawLabel, so the sizes match
        /// what a label would get; the block is never added to the canvas.
        /// </summary>
        public override double GetTextHeight(string Text, double FontSize)
        {
            TextBlock text = new TextBlock() { Width = double.NaN, Height = double.NaN, TextAlignment = TextAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Text = Text, FontSize = FontSize };
            text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            text.Arrange(new Rect(text.DesiredSize));
            return text.ActualHeight;
        }

        public override double GetTextWidth(string Text, double FontSize)
        {
            TextBlock text = new TextBlock() { Width = double.NaN, Height = double.NaN, TextAlignment = TextAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Text = Text, FontSize = FontSize };
            text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            text.Arrange(new Rect(text.DesiredSize));
            return text.ActualWidth;
        }

        #endregion

        #region SHEET SPACE DIMENSIONS
        /// <summary>
        /// Zero means no extra room is reserved around the sheet for dimension text in this
        /// renderer.
        /// </summary>
        public override double SheetTopDinemsionOffset
        {
            get { return 0; }
        }

        public override double SheetSideDinemsionOffset
        {
            get { return 0; }
        }
        #endregion


        #region SCALING

        /// <summary>
        /// A value of 1 means line thicknesses are drawn exactly as passed, with no extra scaling.
        /// </summary>
        public override double LineThicknessScale
        {
            get { return 1; }
        }
        #endregion
    }
}
