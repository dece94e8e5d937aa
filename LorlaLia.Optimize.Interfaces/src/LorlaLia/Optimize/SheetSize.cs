using System;
using System.ComponentModel;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    /// <summary>
    /// One sheet size with its quantity. Left and right trims come off the width, top and bottom
    /// trims off the length; without a trim the trimmed sizes equal the raw ones.
    /// </summary>
    public class SheetSize : ISheetSize
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public SheetSize(double length, double width, double thickness, int quantity, ITrim trim)
        {
            Length = length;
            Width = width;
            Thickness = thickness;
            Quantity = quantity;
            Trim = trim;
        }

        public SheetSize(ISheetSize original)
            : this(original.Length, original.Width, original.Thickness, original.Quantity, original.Trim)
        {
        }

        public double Width { get; private set; }
        public double Length { get; private set; }
        public double Thickness { get; private set; }
        public int Quantity { get; private set; }
        public int Priority { get; private set; }
        public int NoHoles { get; private set; }
        public ITrim Trim { get; private set; }

        public double TrimmedWidth
        {
            get { return Trim == null ? Width : Width - Trim.Left - Trim.Right; }
        }

        public double TrimmedLength
        {
            get { return Trim == null ? Length : Length - Trim.Top - Trim.Bottom; }
        }

        public double Area
        {
            get { return Length * Width; }
        }

        public double SmallerDimension
        {
            get { return Math.Min(Length, Width); }
        }

        public double LargerDimension
        {
            get { return Math.Max(Length, Width); }
        }

        public void SetQuantity(int quantity)
        {
            Quantity = quantity;
            OnPropertyChanged("Quantity");
        }

        public void SetWidth(double value)
        {
            Width = value;
            OnPropertyChanged("Width");
        }

        public void SetLength(double value)
        {
            Length = value;
            OnPropertyChanged("Length");
        }

        /// <summary>
        /// Takes over every value of the other size, its trim included.
        /// </summary>
        public void Update(ISheetSize sheetSize)
        {
            Length = sheetSize.Length;
            Width = sheetSize.Width;
            Thickness = sheetSize.Thickness;
            Quantity = sheetSize.Quantity;
            Trim = sheetSize.Trim;
            OnPropertyChanged(string.Empty);
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
