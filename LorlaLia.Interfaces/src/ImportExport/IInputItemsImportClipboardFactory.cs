namespace LorlaLia.Interfaces.ImportExport
{
    /// <summary>
    /// Creates the import service for rows pasted from the clipboard.
    /// </summary>
    public interface IInputItemsImportClipboardFactory : IInputItemsImportFactory
    {
    }
}
