namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IOptimizedSheetExportCix : IOptimizedSheetExport
    {
    }
}
