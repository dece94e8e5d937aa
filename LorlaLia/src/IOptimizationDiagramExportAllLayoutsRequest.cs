/*
 * Contract with one Export call that exports every optimization diagram layout.
 */
namespace LorlaLia
{
    public interface IOptimizationDiagramExportAllLayoutsRequest
    {
        void Export();
    }
}
