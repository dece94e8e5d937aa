/*
 * Load turns a data source into one raw string; GetHeaderRow and GetDataRows split that string,
 * GetRowCells splits a row, and GetAvailableIndexes feeds GetImportColumns.
 */
using LorlaLia.Settings.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICsvDataLoader
    {
        string Load(IDataSourceImportInputItems dataSource);
        string GetHeaderRow(string data);
        IEnumerable<string> GetDataRows(string data);
        IEnumerable<string> GetRowCells(string row);
        IEnumerable<string> GetAvailableIndexes();
        IImportColumns GetImportColumns(IEnumerable<string> availableIndexes);
	}
}
