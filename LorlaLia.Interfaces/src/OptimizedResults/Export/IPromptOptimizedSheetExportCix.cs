namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IPromptOptimizedSheetExportCix : IPromptOptimizedSheetExport
    {
    }
}
