/*
 * Pairs a render point with an angle; both are read-only.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IRenderVector
    {
        IRenderPoint Point { get; }
        double Angle { get; }
    }
}
