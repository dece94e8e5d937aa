/*
 * Creates a CSV data source for a file name using the given CSV settings.
 */
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Interfaces.ImportExport
{
    public interface IDataSourceCsvFactory
    {
        IDataSourceCsv Create(string fileName, ISettingsCsv settingsCsv);
    }
}
