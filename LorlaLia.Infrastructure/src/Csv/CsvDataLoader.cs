/*
 * Loads raw text from a data source and splits it into rows and cells for CSV import. Load must
 * run first: it stores the text in _data, which GetAvailableIndexes reads to count the cells of
 * the first row. Row splitting and header extraction go to the injected row splitter, and cell
 * splitting goes to a fresh splitter from the factory on each call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Infrastructure.Csv
{
    public class CsvDataLoader : ICsvDataLoader
    {
        private readonly IRowSplitterCsv _rowSplitter;
        private readonly ICellSplitterCsvFactory _cellSplitterCsvFactory;
         private readonly ISettingsCsv _settingsCsv;
        private string _data;

        public CsvDataLoader( IRowSplitterCsv rowSplitter, 
                              ICellSplitterCsvFactory cellSplitterCsvFactory,
                              ISettingsCsv settingsCsv)
        {
            _rowSplitter = rowSplitter;
            _cellSplitterCsvFactory = cellSplitterCsvFactory;
            _settingsCsv = settingsCsv;
        }

      public IImportColumns GetImportColumns(IEnumerable<string> availableIndexes)
        {
            // Pushes the indexes the data offers into the import column settings and returns that
            // same shared settings object.
            _settingsCsv.ImportColumns.SetAvailableIndexes(availableIndexes);
            return _settingsCsv.ImportColumns;
        }

        public IEnumerable<string> GetAvailableIndexes()
        {
            var indexes = new ObservableCollection<string>();
            var rows = GetDataRows(_data).ToList();
            // Example: a first row of three cells gives None, "1", "2", "3", while data with no
            // rows gives just None.
            var cells = rows.Any() ? GetRowCells(rows.First()).ToList() : new List<string>();
            indexes.Add(Resources.None);
            for (int i = 1; i <= cells.Count(); i++)
            {
                indexes.Add(Convert.ToString(i));
            }
            return indexes;
        }

        public IEnumerable<string> GetRowCells(string row)
        {
            return _cellSplitterCsvFactory.Create().Split(row);
        }

        public IEnumerable<string> GetDataRows(string data)
        {
            return ((IRowSplitter) _rowSplitter).Split(data);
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
