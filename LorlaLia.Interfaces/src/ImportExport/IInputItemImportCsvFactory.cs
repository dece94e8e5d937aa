/*
 * Creates an input item import service meant for CSV input.
 */
namespace LorlaLia.Interfaces.ImportExport
{
    public interface IInputItemImportCsvFactory
    {
        IInputItemImportService Create();
    }
}
