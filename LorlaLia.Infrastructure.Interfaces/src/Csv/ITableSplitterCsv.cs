/*
 * The row and cell splitters for a CSV file, reached through one object.
 */
namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ITableSplitterCsv : ITableSplitter
    {
    }
}
