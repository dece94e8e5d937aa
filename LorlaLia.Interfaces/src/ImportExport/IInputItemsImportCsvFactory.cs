namespace LorlaLia.Interfaces.ImportExport
{
    /// <summary>
    /// Creates the import service for rows read from a CSV file.
    /// </summary>
    public interface IInputItemsImportCsvFactory : IInputItemsImportFactory
    {
    }
}
