/*
 * Fills one injected column collection from a list of CSV indexes, naming each column after a
 * matching import column or, failing that, after its index.
 */
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvColumnsFactory : ICsvColumnFactory
    {
        private readonly ICsvColumns csvColumns;

        public CsvColumnsFactory(ICsvColumns csvColumns)
        {
            this.csvColumns = csvColumns;
        }

        /// <summary>
        /// Returns the same collection instance on every call, so a later call clears the columns
        /// an earlier caller received.
        /// </summary>
        public ICsvColumns GenerateCsvColumns(IImportColumns csvImportColumns, IEnumerable<string> indexes)
        {
            this.csvColumns.Clear();
            foreach (var index in indexes)
            {
                // Indexes equal to CsvIndexes.NotSet add no column.
                if (index != CsvIndexes.NotSet)
                {
                    // With no import column for index "3" the name becomes "Column 3"; if several
                    // import columns match, the first one's Name is used.
                    this.csvColumns.Add(
                        csvImportColumns.Any(x => x.CsvColumnIndex == index)
                            ? new CsvColumn(index, csvImportColumns.First(x => x.CsvColumnIndex == index).Name)
                            : new CsvColumn(index, "Column " + index));
                }
            }

            return this.csvColumns;
        }
    }
}
