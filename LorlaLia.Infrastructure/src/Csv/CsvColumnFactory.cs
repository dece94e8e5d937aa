/*
 * Builds the column list for a CSV preview, skipping the none entry and labelling each index with
 * a generic select prompt or, when an import column already uses that index, with the index, an
 * arrow and that column's name. The injected collection is cleared and refilled on each call, so
 * any holder of it sees the latest result.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Infrastructure.Csv
{
    public class CsvColumnFactory : ICsvColumnFactory
    {
        private readonly ICsvColumns _csvColumns;

        public CsvColumnFactory(ICsvColumns csvColumns)
        {
            _csvColumns = csvColumns;
        }

        public ICsvColumns GenerateCsvColumns(IImportColumns importColumns, 
            IEnumerable<string> indexes)
        {
            _csvColumns.Clear();
            foreach (var index in indexes)
            {
                // Skip none column
                if (index == Resources.None)
                {
                    continue;
                }

                var csvColumn = new CsvColumn(index, Resources.Column + Resources.Separator + Resources.Select + Resources.Ellipsis);
                var isSelected = importColumns.Any(importColumn => importColumn.CsvColumnIndex == index);
                if (isSelected)
                {
                    // When several import columns share this index, the first one in importColumns
                    // order supplies the name.
                    var selectedcolumn = importColumns.First(importColumn => importColumn.CsvColumnIndex == index);
                    csvColumn = new CsvColumn(index, index + Resources.Arrow + selectedcolumn.Name);
                }
                _csvColumns.Add(csvColumn);
            }
            return _csvColumns;
        }
    }
}
