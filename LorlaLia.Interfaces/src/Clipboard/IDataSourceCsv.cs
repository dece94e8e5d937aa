using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Interfaces.Clipboard
{
    /// <summary>
    /// Import source that reads its data from a CSV file.
    /// </summary>
    public interface IDataSourceCsv : IDataSourceImportInputItems
    {
    }
}
