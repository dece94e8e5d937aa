namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IOptimizedSheetExportArdis : IOptimizedSheetExport
    {
    }
}
