/*
 * Extends the general table splitter by exposing a row splitter and a clipboard cell splitter as
 * read-only properties.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Interfaces.Clipboard
{
    public interface ITableSplitterClipboard : ITableSplitter
    {
        IRowSplitter RowSplitter { get; }

        ICellSplitterClipboard CellSplitter { get; }
    }
}
