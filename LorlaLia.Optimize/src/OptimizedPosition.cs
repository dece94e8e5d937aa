using System;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    /// <summary>
    /// A rectangle on a sheet, kept as its top left corner and its size.
    /// </summary>
    public class OptimizedPosition : IOptimizedPosition
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public OptimizedPosition(IConvertMeasurementToText convertMeasurementToText, double left, double top, double width, double height)
        {
            _convertMeasurementToText = convertMeasurementToText;
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public double Left { get; private set; }
        public double Top { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }

        public double Right
        {
            get { return Left + Width; }
        }

        public double Bottom
        {
            get { return Top + Height; }
        }

        public double Area
        {
            get { return Width * Height; }
        }

        public double LargerDimension
        {
            get { return Math.Max(Width, Height); }
        }

        public double SmallerDimension
        {
            get { return Math.Min(Width, Height); }
        }

        /// <summary>
        /// The height, which runs along the sheet's length, then the width, as display text.
        /// </summary>
        public string Dimensions
        {
            get
            {
                return _convertMeasurementToText.ConvertBaseMeasureToString(Height) + " x " +
                       _convertMeasurementToText.ConvertBaseMeasureToString(Width);
            }
        }

        public IOptimizedPoint Middle
        {
            get { return new OptimizedPoint(Left + Width / 2, Top + Height / 2); }
        }

        public override string ToString()
        {
            return Dimensions;
        }
    }
}
