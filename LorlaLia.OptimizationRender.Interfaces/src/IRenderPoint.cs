/*
 * A read-only 2D point used for every coordinate and offset in drawing.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    /// <summary>
    /// Contains a x and y render point.
    /// </summary>
    public interface IRenderPoint
    {
        double X { get; }
        double Y { get; }
    }
}
