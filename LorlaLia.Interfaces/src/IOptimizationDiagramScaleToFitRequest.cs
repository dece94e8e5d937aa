/*
 * Declares a single parameterless call requesting that the optimization diagram scale to fit.
 */
namespace LorlaLia.Interfaces
{
    public interface IOptimizationDiagramScaleToFitRequest
    {
        void ScaleToFitRequest();
    }
}
