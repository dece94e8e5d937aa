/*
 * Holds the state of the import delimiter dialog: the quote and separator strings, one flag per
 * separator option, and whether to skip the first row. Each property setter stores the value,
 * writes it straight into the shared ISettingsCsv object, then raises a change notice so bound
 * controls refresh. The constructor copies the stored settings into the properties and wires the
 * OK, Cancel and reset commands. Reset applies its defaults through the same setters, so they also
 * reach the settings object. ValidateQualifier decides whether the quote may equal the separator
 * and records the outcome in IsValid.
 */
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Dialog;

namespace LorlaLia.Csv
{
    public class CsvImportDelimiterSettingsViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Shared settings object that every setter writes into, so it must be assigned before any
        /// property is set; while it is null those setters throw a NullReferenceException.
        /// </summary>
        private ISettingsCsv _csvSettings;
        private string _quoteChar;
        private string _delimiterChar;
        private bool _useDelimeterTab;
        private bool _useDelimeterSemicolon;
        private bool _useDelimeterComma;
        private bool _useDelimeterSpace;
        private bool _useDelimeterOther;
        private bool _useRegionalDelimeter;
        private bool _excludeFirstRow;
        /// <summary>
        /// A copy taken once the stored settings are loaded; Cancel writes its values back.
        /// </summary>
        private readonly CsvImportDelimiterSettingsViewModel _storedValues;
        public CsvImportDelimiterSettingsViewModel(ISettingsCsv csvSettings)
        {
            _csvSettings = csvSettings;
            // Must run after _csvSettings is assigned. Each value read is passed back through its
            // setter, which writes the same value to the settings object and raises a change
            // notice.
            InitValuesFromCsvSettings();
            _storedValues = (CsvImportDelimiterSettingsViewModel)MemberwiseClone();

            ImportCommand = new DelegateCommand<object>(o => DialogOk(), o => true);
            // The setters have already written every edit into the shared settings, so Cancel
            // puts the stored values back through them before it closes.
            CancelCommand = new DelegateCommand<object>(o =>
            {
                QuoteChar = _storedValues.QuoteChar;
                DelimiterChar = _storedValues.DelimiterChar;
                UseDelimeterOther = _storedValues.UseDelimeterOther;
                UseRegionalDelimeter = _storedValues.UseRegionalDelimeter;
                UseDelimeterComma = _storedValues.UseDelimeterComma;
                UseDelimeterSemicolon = _storedValues.UseDelimeterSemicolon;
                UseDelimeterSpace = _storedValues.UseDelimeterSpace;
                UseDelimeterTab = _storedValues.UseDelimeterTab;
                ExcludeFirstRow = _storedValues.ExcludeFirstRow;
                DialogCancel();
            }, o => true);
            // Restores defaults: the quote and separator come from Csv.Defaults, the custom and
            // regional options are on, the tab, semicolon, comma and space options are off, and
            // the header row is skipped.
            ResetCsvSettingsCommand = new DelegateCommand<object>(o =>
            {
                QuoteChar = Csv.Defaults.QuoteChar;
                DelimiterChar = Csv.Defaults.DelimiterChar;
                UseDelimeterOther = true;
                UseRegionalDelimeter = true;
                UseDelimeterComma = false;
                UseDelimeterSemicolon = false;
                UseDelimeterSpace = false;
                UseDelimeterTab = false;
                ExcludeFirstRow = true;
            }, o => true);
        }

        public DelegateCommand<object> ImportCommand { get; private set; }

        public DelegateCommand<object> UpdateIndexesCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> ResetCsvSettingsCommand { get; private set; }

        private void InitValuesFromCsvSettings()
        {
            UseDelimeterTab = _csvSettings.UseDelimeterTab;
            UseDelimeterSemicolon = _csvSettings.UseDelimeterSemicolon;
            UseDelimeterComma = _csvSettings.UseDelimeterComma;
            UseDelimeterSpace = _csvSettings.UseDelimeterSpace;
            UseDelimeterOther = _csvSettings.UseDelimeterOther;
            DelimiterChar = _csvSettings.DelimiterChar;
            QuoteChar = _csvSettings.QuoteChar;
            UseRegionalDelimeter = _csvSettings.UseRegionalDelimeter;
            ExcludeFirstRow = _csvSettings.CsvImportCsvImportExcludeFirstRow;
        }

        /// <summary>
        /// errorMessage is always filled with the resource text, even on success, so it only means
        /// something when false comes back. A quote that differs from the separator passes. An
        /// equal pair fails, including when both are "," and the comma option is on. For example, quote
        /// ";" with separator ";" gives false, and quote "," with separator "," and
        /// UseDelimeterComma true gives false.
        /// </summary>
        public bool ValidateQualifier(out string errorMessage)
        {
            errorMessage = Languages.Properties.Resources.QualifierCanNotbeTheSameAsImportOrExportDelimeter;
            if (QuoteChar != DelimiterChar)
            {
                IsValid = true;
                return true;
            }

            IsValid = false;
            return false;
        }

        /// <summary>
        /// Replacing the settings object raises a notice but does not reload the fields. Later
        /// setters then write into the new object while the fields keep their old values.
        /// </summary>
        public ISettingsCsv CsvSettings
        {
            get
            {
                return _csvSettings;
            }
            set
            {
                _csvSettings = value;
                OnPropertyChanged(@"CsvSettings");
            }
        }

        public string QuoteChar
        {
            get
            {
                return _quoteChar;
            }
            set
            {
                _quoteChar = value;
                _csvSettings.QuoteChar = QuoteChar;
                OnPropertyChanged(@"QuoteChar");
                OnPropertyChanged(@"IsValid");
            }
        }

        public string DelimiterChar
        {
            get
            {
                return _delimiterChar;
            }
            set
            {
                _delimiterChar = value;
                _csvSettings.DelimiterChar = DelimiterChar;
                OnPropertyChanged(@"DelimiterChar");
                OnPropertyChanged(@"IsValid");
            }
        }

        /// <summary>
        /// Only ValidateQualifier sets this, and it raises no notice itself. The quote and
        /// separator setters raise one for it, but they do not recompute it, so bindings re-read
        /// the last stored result.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// The separator flags are independent: setting one does not clear the others. Reset, for
        /// instance, leaves both UseDelimeterOther and UseRegionalDelimeter true.
        /// </summary>
        public bool UseDelimeterTab
        {
            get
            {
                return _useDelimeterTab;
            }
            set
            {
                _useDelimeterTab = value;
                _csvSettings.UseDelimeterTab = UseDelimeterTab;
                OnPropertyChanged(@"UseDelimeterTab");
            }
        }

        public bool UseDelimeterSemicolon
        {
            get
            {
                return _useDelimeterSemicolon;
            }
            set
            {
                _useDelimeterSemicolon = value;
                _csvSettings.UseDelimeterSemicolon = UseDelimeterSemicolon;
                OnPropertyChanged(@"UseDelimeterSemicolon");
            }
        }

        public bool UseDelimeterComma
        {
            get
            {
                return _useDelimeterComma;
            }
            set
            {
                _useDelimeterComma = value;
                _csvSettings.UseDelimeterComma = UseDelimeterComma;
                OnPropertyChanged(@"UseDelimeterComma");
            }
        }

        public bool UseDelimeterSpace
        {
            get
            {
                return _useDelimeterSpace;
            }
            set
            {
                _useDelimeterSpace = value;
                _csvSettings.UseDelimeterSpace = UseDelimeterSpace;
                OnPropertyChanged(@"UseDelimeterSpace");
            }
        }

        public bool UseDelimeterOther
        {
            get
            {
                return _useDelimeterOther;
            }
            set
            {
                _useDelimeterOther = value;
                _csvSettings.UseDelimeterOther = UseDelimeterOther;
                OnPropertyChanged(@"UseDelimeterOther");
            }
        }

        public bool UseRegionalDelimeter
        {
            get
            {
                return _useRegionalDelimeter;
            }
            set
            {
                _useRegionalDelimeter = value;
                _csvSettings.UseRegionalDelimeter = UseRegionalDelimeter;
                OnPropertyChanged(@"UseRegionalDelimeter");
            }
        }

        public bool ExcludeFirstRow
        {
            get
            {
                return _excludeFirstRow;
            }
            set
            {
                _excludeFirstRow = value;
                // Maps to the settings property with the doubled name, used as it stands.
                _csvSettings.CsvImportCsvImportExcludeFirstRow = ExcludeFirstRow;
                OnPropertyChanged(@"ExcludeFirstRow");
            }
        }
    }
}
