/*
 * Declares a single parameterless call requesting a flip of the optimization diagram.
 */
namespace LorlaLia.Interfaces
{
    public interface IOptimizationDiagramFlipRequest
    {
        void Flip();
    }
}
