/*
 * Turns raw row strings into CsvRow objects by splitting each one with the data loader's cell
 * splitter. GenerateCsvRows clears and refills one injected collection, so results held elsewhere
 * change too; GenerateHeaderRow returns a separate single row.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Csv
{
    public class CsvRowFactory : ICsvRowFactory
    {
        private readonly ICsvDataLoader _csvDataPreviewer;
        private readonly ICsvRows _csvRows;

        public CsvRowFactory(ICsvDataLoader csvDataPreviewer, 
                             ICsvRows csvRows)
        {
            _csvRows = csvRows;
            _csvDataPreviewer = csvDataPreviewer;
        }

        public ICsvRows GenerateCsvRows(IEnumerable<string> dataRows)
        {
            _csvRows.Clear();
            // Rows are numbered from 1, so the first data row and the header row built below both
            // carry index 1.
            var index = 1;
            foreach (var dataRow  in dataRows)
            {
                var cells = _csvDataPreviewer.GetRowCells(dataRow);
                _csvRows.Add(new CsvRow(index, new List<string>(cells)));
                index++;
            }
            return _csvRows;
        }

        public ICsvRow GenerateHeaderRow(string headerRow)
        {
            var cells = _csvDataPreviewer.GetRowCells(headerRow);
            return new CsvRow(1, new List<string>(cells));
        }
    }
}
