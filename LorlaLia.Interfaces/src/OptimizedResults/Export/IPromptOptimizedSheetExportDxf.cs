namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IPromptOptimizedSheetExportDxf : IPromptOptimizedSheetExport
    {
    }
}
