/*
 * The row splitter of CSV files and a cell splitter made from the current CSV settings.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.ImportExport.Csv
{
    public class TableSplitterCsv : ITableSplitterCsv
    {
        private readonly ICellSplitterCsvFactory _cellSplitterCsvFactory;

        public TableSplitterCsv(IRowSplitterCsv rowSplitter, ICellSplitterCsvFactory cellSplitterCsvFactory)
        {
            RowSplitter = rowSplitter;
            _cellSplitterCsvFactory = cellSplitterCsvFactory;
        }

        public IRowSplitter RowSplitter { get; private set; }

        public ICellSplitter CellSplitter
        {
            get { return _cellSplitterCsvFactory.Create(); }
        }
    }
}
