namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IPromptOptimizedSheetExportPanelsDxf : IPromptOptimizedSheetExport
    {
    }
}
