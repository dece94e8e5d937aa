namespace LorlaLia.OptimizationRender
{
    using System.Windows;
    using System.Windows.Media;

    using LorlaLia.OptimizationRender.Interfaces;

    /// <inheritdoc cref="IRenderRect" />
    public class RenderRect : IRenderRect
    {
        /// <summary>Initializes a new instance of the <see cref="RenderRect"/> class.</summary>
        /// <param name="renderRect">the rect to copy</param>
        public RenderRect(IRenderRect renderRect)
            : this(renderRect.X, renderRect.Y, renderRect.Length, renderRect.Width)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="RenderRect"/> class.</summary>
        /// <param name="x">x coordinate of the rect</param>
        /// <param name="y">y coordinate of the rect</param>
        /// <param name="length">the length of the rect</param>
        /// <param name="width">the width</param>
        public RenderRect(double x, double y, double length, double width)
        {
            // Order of the arguments here is length before width, while SetValue takes width
            // before length.
            this.Width = width;
            this.X = x;
            this.Y = y;
            this.Length = length;
        }

        /// <inheritdoc cref="IRenderRect" />
        public double X { get; set; }

        /// <inheritdoc cref="IRenderRect" />
        public double Y { get; set; }

        /// <inheritdoc cref="IRenderRect" />
        public double Length { get; set; }

        /// <inheritdoc cref="IRenderRect" />
        public double Width { get; set; }

        /// <summary>
        /// Adjusts the size of the rect
        /// </summary>
        /// <param name="scale">the scale</param>
        public void AdjustScale(double scale)
        {
            // Position is scaled with size, so the rectangle keeps its place relative to the
            // origin. Example: (10, 20, 100, 50) at scale 2 becomes (20, 40, 200, 100).
            this.X *= scale;
            this.Y *= scale;
            this.Length *= scale;
            this.Width *= scale;
        }

        public void SetValue(double x, double y, double width, double length)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Length = length;
        }

        public void SetValue(IRenderRect rect)
        {
            this.SetValue(rect.X, rect.Y, rect.Width, rect.Length);
        }

        public void AddOffset(double left, double top)
        {
            this.X = this.X + left;
            this.Y = this.Y + top;
        }

        public void Shrink(double value)
        {
            // Half the amount goes on each side, so the centre stays put. Example: shrinking 100 x
            // 50 at (0, 0) by 4 gives 96 x 46 at (2, 2).
            this.X = this.X + (value / 2);
            this.Y = this.Y + (value / 2);
            this.Length = this.Length - value;
            this.Width = this.Width - value;
        }

        public void Expand(double value)
        {
            // Grows by value in total, half on each side, keeping the centre.
            this.X = this.X - (value / 2);
            this.Y = this.Y - (value / 2);
            this.Length = this.Length + value;
            this.Width = this.Width + value;
        }

        public void Expand2(double value)
        {
            // Grows by value on every side, twice Expand's growth per axis. Example: 100 x 50 at
            // (0, 0) by 4 gives 108 x 58 at (-4, -4).
            this.X = this.X - value;
            this.Y = this.Y - value;
            this.Length = this.Length + (value * 2);
            this.Width = this.Width + (value * 2);
        }

        public void Rotate(int degree, double sheetWidth, double scale)
        {
            // Only the top-left corner is rotated about the origin; the sheet width times scale
            // then shifts the result back into the sheet.
            RotateTransform rt = new RotateTransform(degree);
            Point newPos = rt.Transform(this.CreateTopLeftPoint());
            // Length and Width are passed into the width and length slots, so the two sides swap
            // as a turned rectangle needs.
            this.SetValue(newPos.X, newPos.Y + (sheetWidth * scale) - this.Width, this.Length, this.Width);
        }

        public Point CreateTopLeftPoint()
        {
            return new Point(this.X, this.Y);
        }

        public void InvertY(double containerHeight, double offsetTop)
        {
            // Flips the top edge into a bottom-up axis. Example: container 500, top offset 10, Y
            // 30, Length 100 gives 500 - 20 - 30 - 100 = 350.
            this.Y = containerHeight - (offsetTop * 2) - this.Y - this.Length;
        }
    }
}
