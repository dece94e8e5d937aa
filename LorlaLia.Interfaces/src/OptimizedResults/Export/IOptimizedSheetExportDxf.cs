namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IOptimizedSheetExportDxf : IOptimizedSheetExport
    {
    }
}
