/*
 * Holds one cell splitter and one row splitter so that code splitting clipboard tables reaches
 * both through a single object.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.InputItems
{
    public class TableSplitterClipboard : ITableSplitterClipboard, ITableSplitter
    {
        public TableSplitterClipboard(ICellSplitter cellSplitter, IRowSplitter rowSplitter)
        {
            CellSplitter = cellSplitter;
            RowSplitter = rowSplitter;
        }

        public IRowSplitter RowSplitter { get; private set; }

        /// <summary>
        /// The cast requires that the injected cell splitter also implements
        /// ICellSplitterClipboard; if it does not, this getter throws InvalidCastException.
        /// </summary>
        ICellSplitterClipboard ITableSplitterClipboard.CellSplitter { get { return (ICellSplitterClipboard)CellSplitter; } }

        public ICellSplitter CellSplitter { get; private set; }
    }
}
