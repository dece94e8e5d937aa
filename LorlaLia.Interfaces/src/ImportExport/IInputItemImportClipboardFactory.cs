/*
 * Creates an input item import service meant for clipboard input.
 */
namespace LorlaLia.Interfaces.ImportExport
{
    public interface IInputItemImportClipboardFactory
    {
        IInputItemImportService Create();
    }
}
