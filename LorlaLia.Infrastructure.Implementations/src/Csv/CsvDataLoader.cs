/*
 * Loads raw CSV text from a data source and keeps it, then splits text into rows with the row
 * splitter and rows into cells with a splitter made by the factory. Load must run before
 * GetAvailableIndexes, because that method reads the kept text rather than taking it as an
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;

// ReSharper disable LoopCanBeConvertedToQuery

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvDataLoader : ICsvDataLoader
    {
        private readonly IRowSplitterCsv _rowSplitter;
        private readonly ICellSplitterCsvFactory _cellSplitterCsvFactory;
        private readonly ISettingsCsv _settingsCsv;

        /// <summary>
        /// Set by Load; it stays null until Load runs and is read by GetAvailableIndexes.
        /// </summary>
        private string _data;

        public CsvDataLoader(IRowSplitterCsv rowSplitter, ICellSplitterCsvFactory cellSplitterCsvFactory,
            ISettingsCsv settingsCsv)
        {
            _rowSplitter = rowSplitter;
            _cellSplitterCsvFactory = cellSplitterCsvFactory;
            _settingsCsv = settingsCsv;
        }

        public IImportColumns GetImportColumns(IEnumerable<string> availableIndexes)
        {
            // Updates the settings' import columns before returning them, so callers get them with
            // these indexes already set.
            _settingsCsv.ImportColumns.SetAvailableIndexes(availableIndexes);
            return _settingsCsv.ImportColumns;
        }

        public IEnumerable<string> GetAvailableIndexes()
        {
            var result = new ObservableCollection<string>();
            var dataRows = GetDataRows(_data).ToList();
            // Only the first row sets the count; with no rows the result holds just the leading
            // empty entry.
            var firstCells = dataRows.Any() ? GetRowCells(dataRows.First()).ToList() : new List<string>();
            result.Add(string.Empty);

            // Adds one-based index strings after the empty entry: a first row of 3 cells yields
            // "", "1", "2", "3".
            for (int i = 1; i <= firstCells.Count(); i++)
            {
                result.Add(i.ToString());
            }

            return result;
        }

        public IEnumerable<string> GetRowCells(string row)
        {
            // A new splitter is made on every call.
            var cellSplitter = _cellSplitterCsvFactory.Create();
            return cellSplitter.Split(row);
        }

        public IEnumerable<string> GetDataRows(string data)
        {
            return _rowSplitter.Split(data);
        }

        public string GetHeaderRow(string data)
        {
            return _rowSplitter.GetHeaderRow(data);
        }

        public string Load(IDataSourceImportInputItems dataSource)
        {
            _data = dataSource.GetData();
            return _data;
        }
    }
}
