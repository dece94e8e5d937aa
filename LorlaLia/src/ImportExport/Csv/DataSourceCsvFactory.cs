/*
 * Creates a new DataSourceCsv for each file name and settings passed in. The factory keeps no
 * state, so one instance can serve any number of imports.
 */
#region Using Directives

using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Interfaces.ImportExport;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class DataSourceCsvFactory : IDataSourceCsvFactory
    {
        #region constructors
        public DataSourceCsvFactory()
        {
        }
        #endregion

        #region public methods
        public IDataSourceCsv Create(string fileName, ISettingsCsv settingsCsv)
        {
            return new DataSourceCsv(fileName, settingsCsv);
        }
        #endregion
    }
}
