namespace LorlaLia.Interfaces.ImportExport
{
    /// <summary>
    /// Creates the item of a row read from a CSV file.
    /// </summary>
    public interface IJobInputItemCsvFactory : IJobInputItemFactory
    {
    }
}
