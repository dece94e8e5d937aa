using System.Collections.Generic;

namespace LorlaLia.Csv.Interfaces
{
    public class UnmappedColumnsData
    {
        public UnmappedColumnsData(IEnumerable<UnmappedColumn> columnData, Dictionary<string, string> saveColumns)
        {
            ColumnData = columnData;
            SaveColumns = saveColumns;
        }

        /// <summary>
        /// The file columns that were given a replacement.
        /// </summary>
        public IEnumerable<UnmappedColumn> ColumnData { get; private set; }

        /// <summary>
        /// The remembered file column to replacement column pairs, for the columns repository.
        /// </summary>
        public Dictionary<string, string> SaveColumns { get; private set; }
    }
}
