/*
 * Holds four trim distances fixed at construction; the parameterless constructor sets them all to
 * zero.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class Trim : ITrim
    {
        public Trim() : this(0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Arguments run top, left, bottom, right, unlike the property order of top, bottom, left,
        /// right.
        /// </summary>
        public Trim(double top, double left, double bottom, double right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public double Top { get; private set; }
        public double Bottom { get; private set; }
        public double Left { get; private set; }
        public double Right { get; private set; }
    }
}
