/*
 * Exports one unique optimized sheet to a file name and returns a success flag.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IOptimizedSheetExport
    {
        bool Export(IUniqueOptimizedSheet optimizedSheetResults, string fileName);
    }
}
