/*
 * Picks the cell splitter for the current CSV settings. When no quote character is configured
 * (null or empty), it returns the splitter that trims only double quotes; otherwise it returns the
 * one that splits on separator-plus-quote pairs.
 */
#region Using Directives

using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Settings.Interfaces;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class CellSplitterCsvFactory: ICellSplitterCsvFactory
    {
        #region fields
        private readonly ISettingsCsv _settingsCsv;
        #endregion

        #region constructors
        public CellSplitterCsvFactory(ISettingsCsv settingsCsv)
        {
            _settingsCsv = settingsCsv;
        }
        #endregion

        #region public methods

        public ICellSplitterCsv Create()
        {
            // The settings are read on each call, so a changed quote character affects the next
            // splitter created.
            if (string.IsNullOrEmpty(_settingsCsv.QuoteChar))
                return new CellSplitterCsvWithoutQuotes(_settingsCsv);
            return new CellSplitterCsvWithQuotes(_settingsCsv);
        }
        #endregion

    }
}
