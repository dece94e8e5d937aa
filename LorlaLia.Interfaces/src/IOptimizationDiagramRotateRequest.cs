/*
 * Declares a single parameterless call requesting a rotation of the optimization diagram.
 */
namespace LorlaLia.Interfaces
{
    public interface IOptimizationDiagramRotateRequest
    {
        void Rotate();
    }
}
