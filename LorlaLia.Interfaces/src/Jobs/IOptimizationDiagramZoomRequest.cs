/*
 * Declares parameterless zoom-in and zoom-out requests for the optimization diagram.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IOptimizationDiagramZoomRequest
    {
        void ZoomIn();

        void ZoomOut();
    }
}
