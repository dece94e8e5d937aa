namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IOptimizedSheetExportPanelsDxf : IOptimizedSheetExport
    {
    }
}
