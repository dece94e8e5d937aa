namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IPromptOptimizedSheetExportPng : IPromptOptimizedSheetExport
    {
    }
}
