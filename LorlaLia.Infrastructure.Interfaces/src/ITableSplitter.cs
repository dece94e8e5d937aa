/*
 * Groups the row splitter and cell splitter used together to split a table.
 */
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface ITableSplitter
    {
        IRowSplitter RowSplitter { get; }
        ICellSplitter CellSplitter { get; }
    }
}
