/*
 * Maps sheet coordinates onto the output page for a concrete renderer, which supplies the drawing
 * primitives and text measures declared abstract at the end. Each point, line end, rectangle or
 * label anchor is multiplied by Scale, given a quarter turn and shifted back by the scaled sheet
 * width when Orientation is Horizontal, mirrored within ContainerHeight when InvertY is set, and
 * then moved by OffsetLeft and OffsetTop. Rectangles are then grown or shrunk by the line
 * thickness for LinePlacement, and label anchors are moved so text grows in the requested
 * direction. The offsets, sheet width, container height and InvertY have protected setters, so a
 * subclass must set them before any Draw call.
 */
using System.Windows;
using System.Windows.Media;

namespace LorlaLia.Rendering
{
    public abstract class ElementRendererBase : IElementRenderer
    {
        protected ElementRendererBase() 
        {
        }

        #region Properties
        public double OffsetTop { get; protected set; }
        public double OffsetLeft { get; protected set; }
        public double SheetWidth { get; protected set; }
        public double ContainerHeight { get; protected set; }
        public bool InvertY { get; protected set; }
        public abstract double SheetTopDinemsionOffset { get; }
        public abstract double SheetSideDinemsionOffset { get; }
        public double Scale { get; set; }
        public RenderOrientation Orientation { get; set; }
        public RenderLinePlacement LinePlacement { get; set; }
        public abstract double LineThicknessScale { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the rectangle's lower corner and extents in page terms, with Length as the
        /// extent along Y and Width along X. LineThickness is used as given, without Scale.
        /// </summary>
        protected virtual void NormalizeRectangleForRendering(double X, double Y, double Length, double Width, double LineThickness, out double orientedX, out double orientedY, out double orientedLength, out double orientedWidth)
        {
            X *= Scale;
            Y *= Scale;
            Length *= Scale;
            Width *= Scale;

            if (Orientation == RenderOrientation.Horizontal)
            {
                // RotateTransform(-90) maps (x, y) to (y, -x). Adding the scaled sheet width and
                // subtracting Width puts the new low Y corner back inside the sheet. Example:
                // sheet width 100, scale 1, X 10 and Width 20 give Y 70, so X 10 to 30 becomes Y
                // 70 to 90.
                Point newPoint = new RotateTransform(-90).Transform(new Point(X, Y));
                orientedX = newPoint.X;
                orientedY = newPoint.Y + SheetWidth * Scale - Width;
                // The extents swap because the rectangle has turned a quarter turn.
                orientedLength = Width;
                orientedWidth = Length;
            }
            else
            {
                orientedX = X;
                orientedY = Y;
                orientedLength = Length;
                orientedWidth = Width;
            }

            // Mirrors within the container less a top margin on each side, and subtracting
            // orientedLength keeps the result as the lower corner. Example: container 500,
            // OffsetTop 20, Y 10 and Length 50 give 400, then 420 after OffsetTop, so the top edge
            // is at 470, 10 below the upper margin.
            if (InvertY)
                orientedY = ContainerHeight - OffsetTop * 2 - orientedY - orientedLength;

            orientedX += OffsetLeft;
            orientedY += OffsetTop;

            // Middle leaves the path on the edges so the stroke straddles them. The next two
            // checks are independent ifs, so any other value also leaves the rectangle unchanged.
            if (LinePlacement == RenderLinePlacement.Middle)
                return;
            // Moving the corner in by half the thickness and shrinking by the full thickness keeps
            // a centred stroke within the original bounds. Thickness 2 turns 0 to 100 into 1 to
            // 99, whose stroke covers 0 to 100.
            if (LinePlacement == RenderLinePlacement.Inside)
            {
                orientedX += LineThickness / 2;
                orientedY += LineThickness / 2;
                orientedLength -= LineThickness;
                orientedWidth -= LineThickness;
            }
            // The reverse of Inside, so the stroke lies just outside the original edges.
            if (LinePlacement == RenderLinePlacement.Outside)
            {
                orientedX -= LineThickness / 2;
                orientedY -= LineThickness / 2;
                orientedLength += LineThickness;
                orientedWidth += LineThickness;
            }
        }

        /// <summary>
        /// Both ends go through the same point mapping, so a line keeps its place relative to the
        /// sheet in either orientation.
        /// </summary>
        protected virtual void NormalizeLineForRendering(double StartX, double StartY, double EndX, double EndY, double UnscaledOffsetX, double UnscaledOffsetY, out double orientedStartX, out double orientedStartY, out double orientedEndX, out double orientedEndY)
        {
            NormalizePointForRendering(StartX, StartY,    UnscaledOffsetX, UnscaledOffsetY, out orientedStartX, out orientedStartY);
            NormalizePointForRendering(EndX, EndY,        UnscaledOffsetX, UnscaledOffsetY, out orientedEndX, out orientedEndY);
        }

        /// <summary>
        /// Same mapping as for rectangles, but with no extent subtracted when rotating or flipping.
        /// The offsets are added after scaling, so they are in page units. They are added before
        /// rotation, so in Horizontal orientation they turn with the point.
        /// </summary>
        protected virtual void NormalizePointForRendering(double X, double Y, double UnscaledOffsetX, double UnscaledOffsetY, out double orientedX, out double orientedY)
        {
            X *= Scale;
            Y *= Scale;
            X += UnscaledOffsetX;
            Y += UnscaledOffsetY;

            if (Orientation == RenderOrientation.Horizontal)
            {

                Point newPoint = new RotateTransform(-90).Transform(new Point(X, Y));
                orientedX = newPoint.X;
                orientedY = newPoint.Y + SheetWidth * Scale;
            }
            else
            {
                orientedX = X;
                orientedY = Y;
            }

            if (InvertY)
                orientedY = ContainerHeight - OffsetTop * 2 - orientedY;
            orientedX += OffsetLeft;
            orientedY += OffsetTop;
        }

        /// <summary>
        /// Maps the anchor, then picks the angle and shifts the anchor so text drawn from its start
        /// grows as asked. Text whose orientation differs from the sheet's is drawn at angle 0.
        /// Text matching the sheet's orientation is turned 90 degrees, or -90 when InvertY is
        /// false.
        /// </summary>
        protected virtual void NormalizeTextForRendering(RenderOrientation TextOrientation, RenderTextHorizontalBehavior HorizontalBehavior, RenderTextVerticalBehavior VerticalBehavior, double X, double Y, double UnscaledOffsetX, double UnscaledOffsetY, double actualWidth, double actualHeight, out double orientedAngle, out double orientedX, out double orientedY)
        {
            NormalizePointForRendering(X, Y, UnscaledOffsetX, UnscaledOffsetY, out orientedX, out orientedY);
            orientedAngle = 0;
            // For unrotated text offsetY holds the width and offsetX the height. The rotated
            // branches swap them back.
            double offsetX = actualHeight;
            double offsetY = actualWidth;

            // GrowRight needs no shift because text already extends right from its anchor.
            // GrowLeft moves the anchor back by the whole width, and centring moves it by half.
            if (Orientation == RenderOrientation.Vertical && TextOrientation == RenderOrientation.Horizontal)
            {
                orientedAngle = 0;
                if (HorizontalBehavior != RenderTextHorizontalBehavior.GrowRight)
                {
                    if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
                    {
                        orientedX -= offsetY;
                    }
                    else if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
                    {
                        orientedX -= offsetY / 2;
                    }
                }
                if (VerticalBehavior == RenderTextVerticalBehavior.GrowBelow)
                {
                    orientedY -= offsetX;
                }
                else if (VerticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
                    orientedY -= offsetX / 2;
            }
            else if (Orientation == RenderOrientation.Vertical)
            {
                if (TextOrientation == RenderOrientation.Vertical)
                {
                    // Rotated text runs along Y, so horizontal growth shifts Y and vertical growth
                    // shifts X. The signs follow the rotation direction that InvertY selects.
                    orientedAngle = InvertY ? 90 : -90;

                    offsetX = actualWidth;
                    offsetY = actualHeight;

                    if (HorizontalBehavior != RenderTextHorizontalBehavior.GrowRight)
                    {
                        if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
                            orientedY += offsetX * (InvertY ? -1 : 1);
                        else if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
                            orientedY += offsetX / 2 * (InvertY ? -1 : 1);
                    }

                    if (VerticalBehavior == RenderTextVerticalBehavior.GrowAbove)
                        orientedX += InvertY ? offsetY : 0;
                    else if (VerticalBehavior == RenderTextVerticalBehavior.GrowBelow)
                        orientedX += InvertY ? 0 : -offsetY;
                    else if (VerticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
                        orientedX += offsetY / 2 * (InvertY ? 1 : -1);
                }
            }
            else if (Orientation == RenderOrientation.Horizontal && TextOrientation == RenderOrientation.Vertical)
            {
                // Same shifts as horizontal text on a vertical sheet, since a vertical label on a
                // turned sheet is drawn unrotated.
                orientedAngle = 0;
                if (HorizontalBehavior != RenderTextHorizontalBehavior.GrowRight)
                {
                    if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
                    {
                        orientedX -= offsetY;
                    }
                    else if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
                        orientedX -= offsetY / 2;
                }
                if (VerticalBehavior == RenderTextVerticalBehavior.GrowBelow)
                {
                    orientedY -= offsetX;
                }
                else if (VerticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
                    orientedY -= offsetX / 2;
            }
            else if (Orientation == RenderOrientation.Horizontal && TextOrientation == RenderOrientation.Horizontal)
            {
                orientedAngle = InvertY ? 90 : -90;

                offsetX = actualWidth;
                offsetY = actualHeight;

                if (HorizontalBehavior != RenderTextHorizontalBehavior.GrowRight)
                {
                    if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowLeft)
                        orientedY += offsetX * (InvertY ? -1 : 1);
                    else if (HorizontalBehavior == RenderTextHorizontalBehavior.GrowEquallyLeftAndRight)
                        orientedY += offsetX / 2 * (InvertY ? -1 : 1);
                }

                if (VerticalBehavior == RenderTextVerticalBehavior.GrowAbove)
                    orientedX += InvertY ? offsetY : 0;
                else if (VerticalBehavior == RenderTextVerticalBehavior.GrowBelow)
                    orientedX += InvertY ? 0 : -offsetY;
                else if (VerticalBehavior == RenderTextVerticalBehavior.GrowEquallyUpAndDown)
                    orientedX += offsetY / 2 * (InvertY ? 1 : -1);
            }

            // Under InvertY, unrotated text also gets a height correction. With the shifts above,
            // GrowBelow nets to no move, GrowAbove lowers Y by the full height, and centred text
            // keeps its half-height move. Example: height 8 with GrowBelow gives -8, then +8.
            if (InvertY)
            {
                if (Orientation == RenderOrientation.Vertical)
                {
                    if (TextOrientation == RenderOrientation.Horizontal && VerticalBehavior == RenderTextVerticalBehavior.GrowAbove)
                    {
                        orientedY -= actualHeight;
                    }
                    if (TextOrientation == RenderOrientation.Horizontal && VerticalBehavior == RenderTextVerticalBehavior.GrowBelow)
                    {
                        orientedY += actualHeight;
                    }

                    // This return keeps the vertical-text checks below from also moving rotated
                    // text on a vertical sheet.
                    return;
                }

                if (TextOrientation == RenderOrientation.Vertical)
                {
                    if (VerticalBehavior == RenderTextVerticalBehavior.GrowAbove)
                    {
                        orientedY -= actualHeight;
                    }
                }
                if (TextOrientation == RenderOrientation.Vertical && VerticalBehavior == RenderTextVerticalBehavior.GrowBelow)
                    orientedY += actualHeight;
            }

        }
        #endregion

        public abstract void DrawRectangle(double X, double Y, double Length, double Width, Color LineColour, double LineThickness, Color FillColour);

        public abstract void DrawLine(double StartX, double StartY, double EndX, double EndY, double UnscaledOffsetX, double UnscaledOffsetY, Color Colour, double Thickness, DoubleCollection DashPattern);

        public abstract void DrawLabel(double StartX, double StartY, double UnscaledOffsetX, double UnscaledOffsetY, string Text, double FontSize, RenderOrientation TextOrientation, RenderTextHorizontalBehavior HorizontalBehavior, RenderTextVerticalBehavior VerticalBehavior, Color FillColour);

        public abstract double GetTextHeight(string Text, double FontSize);

        public abstract double GetTextWidth(string Text, double FontSize);
    }
}
