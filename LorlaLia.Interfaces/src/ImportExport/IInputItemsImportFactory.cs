/*
 * Creates an input items import service through a parameterless call.
 */
namespace LorlaLia.Interfaces.ImportExport
{
    public interface IInputItemsImportFactory
    {
        IInputItemsImportService Create();
    }
}
