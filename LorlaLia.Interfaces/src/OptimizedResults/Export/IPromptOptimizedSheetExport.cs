/*
 * Prompts for and exports the view of one unique optimized sheet.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IPromptOptimizedSheetExport
    {
        void ExportView(IUniqueOptimizedSheet uniqueOptimizedSheet);
    }
}
