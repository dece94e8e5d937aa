/*
 * Backs the CSV import dialog. It loads the raw text from the data source once and splits it into
 * rows. Whenever a delimiter, quote or first-row option changes, it rebuilds the preview: the
 * rows, the header row and the column mapping. Every option setter copies its value straight into
 * the shared ISettingsCsv object and then asks for a refresh. Refreshes are gated by isReady, so
 * loading the saved settings in the constructor does not rebuild the preview once per property.
 * Import checks that a custom delimiter and the quote character differ before the dialog closes
 * with OK.
 */
using System.Globalization;
using LorlaLia.Dialog;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Csv
{
    public class CsvImportDialogSelectorViewModel
        : DialogViewModelBase
    {
        private readonly ICsvDataLoader csvDataLoader;
        private readonly IDataSourceImportInputItems dataSource;
        private readonly ICsvRowFactory factoryCsvRow;
        private readonly ICsvColumnFactory factoryCsvColumn;

        private string quoteChar;
        private string delimiterChar;
        private bool useDelimeterTab;
        private bool useDelimeterSemicolon;
        private bool useDelimeterComma;
        private bool useDelimeterSpace;
        private bool useDelimeterOther;
        private bool useRegionalDelimeter;
        private bool excludeFirstRow;
        private ISettingsCsv csvSettings;
        /// <summary>
        /// A copy taken once the saved options are loaded; Cancel writes its options back.
        /// </summary>
        private readonly CsvImportDialogSelectorViewModel storedValues;
        private string rawData;
        /// <summary>
        /// Stays false until LoadCsvSettings has copied in every saved option, and is false again
        /// while Cancel puts them back. Meanwhile the option setters skip RefreshDataWithRegen, and
        /// the constructor refreshes once itself.
        /// </summary>
        private bool isReady;
        private ICsvRows csvRows;
        private ICsvRow csvHeaderRow;
        private IImportColumns importColumns;
        /// <summary>
        /// Lines of rawData as split by the loader. They are rebuilt only at construction and when
        /// ExcludeFirstRow changes, not when the delimiter changes.
        /// </summary>
        private IEnumerable<string> dataRows;
        private IEnumerable<string> availableIndexes;
        private ICsvColumns csvColumns;

        #region ImportCommand

        private DelegateCommand<object> importCommand;
        private DelegateCommand<object> updateIndexesCommand;
        private DelegateCommand<object> cancelCommand;
        private DelegateCommand<object> resetCsvSettingsCommand;

        public CsvImportDialogSelectorViewModel( IDataSourceImportInputItems dataSource, ICsvDataLoader csvDataPreviewer, ISettingsCsv csvSettings, ICsvRowFactory csvRowFactory, ICsvColumnFactory csvColumnFactory)
        {
            this.factoryCsvRow = csvRowFactory;
            this.factoryCsvColumn = csvColumnFactory;
            this.dataSource = dataSource;
            this.csvDataLoader = csvDataPreviewer;
            this.csvSettings = csvSettings;
            // Order matters here. The blank-delimiter check runs before the settings are copied,
            // so an empty 'other' delimiter is never loaded as active. rawData must exist before
            // rows can be split from it. The single RefreshData after LoadCsvSettings builds the
            // preview once, because isReady was false while the setters ran.
            SetupSettingsDelimeterOther();
            RetrieveData();
            RetrieveRows();
            LoadCsvSettings();
            storedValues = (CsvImportDialogSelectorViewModel)MemberwiseClone();
            RefreshData();
            // Commands are created last. All of them use CanRun, which always returns true, so
            // they are never disabled.
            ImportCommand = new DelegateCommand<object>(ImportRun, CanRun);
            CancelCommand = new DelegateCommand<object>(CancelRun, CanRun);
            UpdateIndexesCommand = new DelegateCommand<object>(UpdateIndexes, CanRun);
            ResetCsvSettingsCommand = new DelegateCommand<object>(ResetCsvSettings, CanRun);
        }

        public DelegateCommand<object> ImportCommand
        {
            get { return importCommand; }
            private set { importCommand = value; }
        }

        public DelegateCommand<object> UpdateIndexesCommand
        {
            get { return updateIndexesCommand; }
            private set { updateIndexesCommand = value; }
        }

        public DelegateCommand<object> CancelCommand
        {
            get { return cancelCommand; }
            private set { cancelCommand = value; }
        }

        public DelegateCommand<object> ResetCsvSettingsCommand
        {
            get { return resetCsvSettingsCommand; }
            private set { resetCsvSettingsCommand = value; }
        }

        /// <summary>
        /// Turns the 'other' delimiter option off in the settings when its delimiter text is empty
        /// or only whitespace; for example "  " trims to "" and clears the flag. It writes
        /// CsvSettings directly and leaves the useDelimeterOther field untouched.
        /// </summary>
        private void SetupSettingsDelimeterOther()
        {
            if (csvSettings.UseDelimeterOther && (string.IsNullOrWhiteSpace(csvSettings.DelimiterChar.Trim())))
            {
                csvSettings.UseDelimeterOther = false;
            }
        }

        /// <summary>
        /// Restores the defaults: the regional list separator as an 'other' delimiter (for example
        /// "," under en-US), the default quote and a skipped first row. Each assignment already
        /// refreshes because isReady is true. The final RefreshData rebuilds the preview once all
        /// values are in place.
        /// </summary>
        void ResetCsvSettings(object param)
        {
            ImportColumns.SetDefaultColumnIndexes();
            QuoteChar = Csv.Interfaces.CsvQuoteHelper.DefaultQuote.ToString(CultureInfo.CurrentCulture);
            DelimiterChar = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            UseDelimeterOther = true;
            UseRegionalDelimeter = true;
            UseDelimeterComma = false;
            UseDelimeterSemicolon = false;
            UseDelimeterSpace = false;
            UseDelimeterTab = false;
            ExcludeFirstRow = true;

            RefreshData();
        }

        void UpdateIndexes(object param)
        {
            SetCsvColumns();
        }

        /// <summary>
        /// Re-runs the blank-delimiter check, then closes with OK only when ValidateQualifier
        /// passes; on failure the dialog stays open. ValidateQualifier stores its outcome in
        /// IsValid, and that property is what the check reads.
        /// </summary>
        void ImportRun(object selectedImportData)
        {
            SetupSettingsDelimeterOther();
            string errorMessage;
            var isValid = ValidateQualifier(out errorMessage);
            if (!IsValid)
                return;
            DialogOk();
        }

        private void CancelRun(object selectedImportData)
        {
            // The setters have already written every edit into the shared settings, so the saved
            // options go back through them; with isReady off the preview is not rebuilt for each.
            isReady = false;
            QuoteChar = storedValues.QuoteChar;
            DelimiterChar = storedValues.DelimiterChar;
            UseDelimeterOther = storedValues.UseDelimeterOther;
            UseRegionalDelimeter = storedValues.UseRegionalDelimeter;
            UseDelimeterComma = storedValues.UseDelimeterComma;
            UseDelimeterSemicolon = storedValues.UseDelimeterSemicolon;
            UseDelimeterSpace = storedValues.UseDelimeterSpace;
            UseDelimeterTab = storedValues.UseDelimeterTab;
            ExcludeFirstRow = storedValues.ExcludeFirstRow;
            DialogCancel();
        }

        private void RetrieveRows()
        {
            dataRows = csvDataLoader.GetDataRows(rawData);
        }

        private void SetAvailableIndexes()
        {
            AvailableIndexes = csvDataLoader.GetAvailableIndexes();
        }

        private void RetrieveData()
        {
            rawData = csvDataLoader.Load(dataSource);
        }

        /// <summary>
        /// Rebuilds the whole preview, and the order is required. AvailableIndexes feed both
        /// ImportColumns and CsvColumns, and ImportColumns must exist before CsvColumns are
        /// generated from it. AutoDetectColumns reads the cells of the header row set just before
        /// it. The header row is taken from rawData, not from dataRows.
        /// </summary>
        private void RefreshData()
        {
            SetAvailableIndexes();
            SetImportColumns();
            SetupCSVRows();
            SetCsvHeaderRow();
            SetCsvColumns();
            AutoDetectColumns();
        }

        /// <summary>
        /// Lets ImportColumns pick a column order from the header cells; this runs after CsvColumns
        /// have already been generated.
        /// </summary>
        private void AutoDetectColumns()
        {
            ImportColumns.AutoDectectColumnOrder(CsvHeaderRow.Cells);
        }

        /// <summary>
        /// Called by every option setter. It does nothing until isReady is set, which keeps the
        /// constructor's settings load from refreshing repeatedly.
        /// </summary>
        private void RefreshDataWithRegen()
        {
            if (isReady)
                RefreshData();
        }

        private void SetImportColumns()
        {
            ImportColumns = csvDataLoader.GetImportColumns(AvailableIndexes);
        }

        private void SetupCSVRows()
        {
            CsvRows = factoryCsvRow.GenerateCsvRows(dataRows);
            OnPropertyChanged("CsvRows");
        }

        private void SetCsvHeaderRow()
        {
            var headerRow = csvDataLoader.GetHeaderRow(rawData);
            CsvHeaderRow = factoryCsvRow.GenerateHeaderRow(headerRow);
            OnPropertyChanged("CsvHeaderRow");
        }

        /// <summary>
        /// UpdateIndexesCommand also calls this on its own. It regenerates the column mapping from
        /// the current ImportColumns and AvailableIndexes without reloading rows or rerunning
        /// auto-detection.
        /// </summary>
        private void SetCsvColumns()
        {
            CsvColumns = factoryCsvColumn.GenerateCsvColumns(ImportColumns, AvailableIndexes);
            OnPropertyChanged("CsvColumns");
        }

        /// <summary>
        /// Copies the saved options through the public setters, so each one also writes the same
        /// value back to CsvSettings. isReady is set only at the end, so none of these assignments
        /// refreshes the preview.
        /// </summary>
        private void LoadCsvSettings()
        {
            UseDelimeterTab = CsvSettings.UseDelimeterTab;
            UseDelimeterSemicolon = CsvSettings.UseDelimeterSemicolon;
            UseDelimeterComma = CsvSettings.UseDelimeterComma;
            UseDelimeterSpace = CsvSettings.UseDelimeterSpace;
            UseDelimeterOther = CsvSettings.UseDelimeterOther;
            DelimiterChar = CsvSettings.DelimiterChar;
            QuoteChar = CsvSettings.QuoteChar;
            UseRegionalDelimeter = CsvSettings.UseRegionalDelimeter;
            ExcludeFirstRow = CsvSettings.CsvImportCsvImportExcludeFirstRow;
            isReady = true;
        }

        private bool CanRun(object param)
        {
            return true;
        }

        private bool isValid;

        /// <summary>
        /// Fails only when the 'other' delimiter is in use and the quote equals it by ordinal
        /// string comparison. With DelimiterChar "|" and QuoteChar "|" it returns false; built-in
        /// delimiters are not compared at all. errorMessage is always filled with the qualifier
        /// message, even on success, and the result is also stored in IsValid.
        /// </summary>
        public bool ValidateQualifier(out string errorMessage)
        {
            errorMessage = Resources.QualifierCanNotbeTheSameAsImportOrExportDelimeter;

            if (!UseDelimeterOther)
            {
                IsValid = true;
                return true;
            }
            if (QuoteChar != DelimiterChar)
            {
                IsValid = true;
                return true;
            }
            IsValid = false;
            return false;
        }

        #endregion

        public ICsvRows CsvRows
        {
            get { return csvRows; }
            set
            {
                csvRows = value;
                OnPropertyChanged("CsvRows");
            }
        }

        public ICsvRow CsvHeaderRow
        {
            get { return csvHeaderRow; }
            set
            {
                csvHeaderRow = value;
                OnPropertyChanged("CsvHeaderRow");
            }
        }

        public IEnumerable<string> DataRows
        {
            get { return dataRows; }
            set
            {
                dataRows = value;
                OnPropertyChanged("DataRows");
            }
        }

        public ISettingsCsv CsvSettings
        {
            get { return csvSettings; }
            set
            {
                csvSettings = value;
                OnPropertyChanged("CsvSettings");
            }
        }

        public ICsvColumns CsvColumns
        {
            get { return csvColumns; }
            set
            {
                csvColumns = value;
                OnPropertyChanged("CsvColumns");
            }
        }

        public IImportColumns ImportColumns
        {
            get { return importColumns; }
            set
            {
                importColumns = value;
                OnPropertyChanged("ImportColumns");
            }
        }

        /// <summary>
        /// Holds the last ValidateQualifier result and raises no change notification.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public bool UseDelimeterTab
        {
            get { return useDelimeterTab; }
            set
            {
                useDelimeterTab = value;
                CsvSettings.UseDelimeterTab = UseDelimeterTab;
                RefreshDataWithRegen();
                OnPropertyChanged("UseDelimeterTab");
            }
        }

        public bool UseDelimeterSemicolon
        {
            get { return useDelimeterSemicolon; }
            set
            {
                useDelimeterSemicolon = value;
                CsvSettings.UseDelimeterSemicolon = UseDelimeterSemicolon;
                RefreshDataWithRegen();
                OnPropertyChanged("UseDelimeterSemicolon");
            }
        }

        public bool UseDelimeterComma
        {
            get { return useDelimeterComma; }
            set
            {
                useDelimeterComma = value;
                CsvSettings.UseDelimeterComma = UseDelimeterComma;
                RefreshDataWithRegen();
                OnPropertyChanged("UseDelimeterComma");
            }
        }

        public bool UseDelimeterSpace
        {
            get { return useDelimeterSpace; }
            set
            {
                useDelimeterSpace = value;
                CsvSettings.UseDelimeterSpace = UseDelimeterSpace;
                RefreshDataWithRegen();
                OnPropertyChanged("UseDelimeterSpace");
            }
        }

        public bool UseDelimeterOther
        {
            get { return useDelimeterOther; }
            set
            {
                useDelimeterOther = value;
                CsvSettings.UseDelimeterOther = UseDelimeterOther;
                RefreshDataWithRegen();
                OnPropertyChanged("UseDelimeterOther");
                // QuoteChar is announced too, because whether the quote is acceptable depends on
                // this flag.
                OnPropertyChanged("QuoteChar");
            }
        }

        public bool UseRegionalDelimeter
        {
            get { return useRegionalDelimeter; }
            set
            {
                useRegionalDelimeter = value;
                CsvSettings.UseRegionalDelimeter = UseRegionalDelimeter;
                RefreshDataWithRegen();
                OnPropertyChanged("UseRegionalDelimeter");
            }
        }

        public bool ExcludeFirstRow
        {
            get { return excludeFirstRow; }
            set
            {
                excludeFirstRow = value;
                CsvSettings.CsvImportCsvImportExcludeFirstRow = ExcludeFirstRow;
                // RetrieveRows runs after the flag is stored in CsvSettings. This is the only
                // setter that re-reads rows from rawData, so it is the only option that changes
                // dataRows after construction.
                RetrieveRows();
                RefreshDataWithRegen();
                OnPropertyChanged("ExcludeFirstRow");
            }
        }

        public string DelimiterChar
        {
            get { return delimiterChar; }
            set
            {
                delimiterChar = value;
                CsvSettings.DelimiterChar = DelimiterChar;
                // Also raises UseDelimeterOther, because the validity of the 'other' option
                // depends on the delimiter text.
                OnPropertyChanged("UseDelimeterOther");
                OnPropertyChanged("DelimiterChar");
                RefreshDataWithRegen();
            }
        }

        public string QuoteChar
        {
            get { return quoteChar; }
            set
            {
                quoteChar = value;
                CsvSettings.QuoteChar = QuoteChar;
                // Raises the UseDelimeterOther notification, as DelimiterChar does, so bindings
                // tied to that option are re-evaluated against the new quote.
                OnPropertyChanged("UseDelimeterOther");
                RefreshDataWithRegen();
            }
        }

        public IEnumerable<string> AvailableIndexes
        {
            get
            {
                return availableIndexes;
            }
            set
            {
                availableIndexes = value;
                OnPropertyChanged("AvailableIndexes");
            }
        }
    }
}
