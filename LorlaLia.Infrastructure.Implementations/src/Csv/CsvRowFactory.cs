/*
 * Turns row strings into CsvRow objects, using the data loader to split each row into cells and
 * numbering rows from one. Data rows go into a single injected ICsvRows instance that is emptied
 * and refilled on every call.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvRowFactory : ICsvRowFactory
    {
        private readonly ICsvDataLoader _csvDataPreviewer;
        private readonly ICsvRows _csvRows;

        public CsvRowFactory(ICsvDataLoader csvDataPreviewer, ICsvRows csvRows)
        {
            _csvRows = csvRows;
            _csvDataPreviewer = csvDataPreviewer;
        }

        public ICsvRows GenerateCsvRows(IEnumerable<string> dataRows)
        {
            // Callers holding an earlier result see it change, since the same collection is
            // returned each time.
            _csvRows.Clear();
            int count = 1;
            foreach (var dataRow in dataRows)
            {
                var row = _csvDataPreviewer.GetRowCells(dataRow);
                _csvRows.Add(new CsvRow(count, row.ToList()));
                count++;
            }
            return _csvRows;
        }

        public ICsvRow GenerateHeaderRow(string headerRow)
        {
            var row = _csvDataPreviewer.GetRowCells(headerRow);
            return new CsvRow(1, row.ToList());
        }
    }
}
