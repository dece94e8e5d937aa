namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IPromptOptimizedSheetExportArdis : IPromptOptimizedSheetExport
    {
    }
}
