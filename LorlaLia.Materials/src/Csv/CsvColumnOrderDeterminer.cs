using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Materials.Interfaces.Csv;

namespace LorlaLia.Materials.Csv
{
    public class CsvColumnOrderDeterminer : ICsvColumnOrderDeterminer
    {
        private readonly IEnumerable<ICsvColumn> _csvColumns;

        public CsvColumnOrderDeterminer(IEnumerable<ICsvColumn> csvColumns)
        {
            _csvColumns = csvColumns;
        }

        /// <summary>
        /// Gives each known column the position of the header cell with exactly its name; a column
        /// the header does not name keeps its index, so a mapping made beforehand stays.
        /// </summary>
        public void DetermineColumnIndexes(IEnumerable<string> headerRowCells)
        {
            var headerRow = headerRowCells.ToList();
            for (var i = 0; i < headerRow.Count; i++)
            {
                foreach (var column in _csvColumns.Where(c => c.Name == headerRow[i]))
                    column.Index = i.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
