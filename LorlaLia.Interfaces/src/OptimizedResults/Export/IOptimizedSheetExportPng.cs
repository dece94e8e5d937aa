namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IOptimizedSheetExportPng : IOptimizedSheetExport
    {
    }
}
