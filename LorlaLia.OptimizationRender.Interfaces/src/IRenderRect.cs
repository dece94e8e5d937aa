/*
 * A mutable rectangle that renderers change in place: scaling, shrinking, expanding, offsetting
 * and rotating all alter the same instance. The order of these calls therefore matters, and any
 * rectangle shared between holders changes for all of them. Length and Width are the two sides,
 * and X and Y give the position.
 */
using System.Windows;

namespace LorlaLia.OptimizationRender.Interfaces
{
    /// <summary>
    /// Every mutating method returns void, so a caller that needs the earlier geometry must first
    /// copy it into another instance with SetValue(IRenderRect).
    /// </summary>
    public interface IRenderRect
    {
        /// <summary>
        /// The X-axis is the horizontal axis.
        /// </summary>
        double X { get; }

        /// <summary>
        /// The Y-axis is the vertical axis.
        /// </summary>
        double Y { get; }
        
        double Length { get; }

        double Width { get; }

        /// <summary>
        /// Adjust the scale of the rectangle.
        /// </summary>
        /// <param name="scale"></param>
        void AdjustScale(double scale);

        /// <summary>
        /// Shrink, Expand and Expand2 each take a single value, not a separate amount for each
        /// side.
        /// </summary>
        void Shrink(double value);

        void Expand(double value);

        void Expand2(double value);

        /// <summary>
        /// Create a point that is the top left of the rectangle.
        /// </summary>
        /// <returns></returns>
        Point CreateTopLeftPoint();

        /// <summary>
        /// Set all the values of the rectangle.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="length"></param>
        void SetValue(double x, double y, double width, double length);

        /// <summary>
        /// Copies the values of the said rect.
        /// </summary>
        /// <param name="rect"></param>
        void SetValue(IRenderRect rect);

        /// <summary>
        /// Add an offset horizontal and vertically.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>
        void AddOffset(double left, double top);

        /// <summary>
        /// Rotates the rectangle.
        /// </summary>
        /// <param name="degree"></param>
        /// <param name="sheetWidth">The width of the sheet.</param>
        /// <param name="scale"></param>
        void Rotate(int degree, double sheetWidth, double scale);

    }
}
