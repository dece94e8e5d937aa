/*
 * Lets the user edit delimited-text export settings in a modal dialog. The constructor fills blank
 * values in the shared ISettingsCsv, copies every setting into view-model properties and wires
 * three commands. The view binds to those properties, and nothing reaches the settings object
 * until Select runs UpdateSettings. Select first checks that an enabled quote character differs
 * from the export separator and, only when that check passes, writes back, re-applies the
 * blank-value defaults and closes with DialogOk. Cancel closes without writing anything back.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Globalization;
using LorlaLia.Dialog;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    public class CsvExportSettingsSelectorViewModel : DialogViewModelBase
    {
        private ISettingsCsv _csvSettings;

        public CsvExportSettingsSelectorViewModel(ISettingsCsv csvSettings)
        {
            _csvSettings = csvSettings;
            
            // Must run before BindSettings, so the view-model properties start from the filled-in
            // values instead of blanks.
            SetDefaultsIfEmpty();

            BindSettings();

            // UI to ViewModel Init / Bind Section

            SelectCommand = new DelegateCommand<object>(DataSelected, x => true);
            CancelCommand = new DelegateCommand<object>(Cancel, x => true);
            ResetCsvSettingsCommand = new DelegateCommand<object>(ResetCsvSettings, x => true);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> ResetCsvSettingsCommand { get; private set; }

        private void SetDefaultsIfEmpty()
        {
            // A separator that is blank after trimming is replaced by the culture's list
            // separator, for example ';' where the culture uses a semicolon.
            if (string.IsNullOrWhiteSpace(_csvSettings.ExportDelimeterChar.Trim()))
            {
                _csvSettings.ExportDelimeterChar = CultureInfo.CurrentCulture.TextInfo.ListSeparator; 
            }

            // Quoting is switched off rather than given a default quote, so after this call the
            // settings don't ask for quoting with a blank quote character.
            if (_csvSettings.ExportIncludeQuoteFields 
                && string.IsNullOrEmpty(_csvSettings.QuoteChar.Trim()))
            {
                _csvSettings.ExportIncludeQuoteFields = false;
            }
        }

        /// <summary>
        /// Replacing the settings object raises a change notification but does not rerun
        /// BindSettings, so the bound properties keep the values read from the earlier object.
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
                OnPropertyChanged(() => CsvSettings);
            }
        }

        /// <summary>
        /// Set by ValidateQualifier and read by DataSelected to decide whether the dialog may
        /// close.
        /// </summary>
        public bool IsValid { get; set; }

        public bool UseDelimeterTab { get; set; }
        public bool UseDelimeterSemicolon { get; set; }
        public bool UseDelimeterComma { get; set; }
        public bool UseDelimeterSpace { get; set; }
        public bool UseDelimeterOther { get; set; }
        public bool UseRegionalDelimeter { get; set; }
        public bool TreatDelimeterConsecutiveAsOne { get; set; }

        public string DelimiterChar
        {
            get { return _delimiterChar; }
            set
            {
                _delimiterChar = value;
                OnPropertyChanged(() => UseDelimeterOther);
                OnPropertyChanged(() => TreatDelimeterConsecutiveAsOne);
            }
        }

        public string QuoteChar
        {
            get { return _qualifierChar; }
            set
            {
                _qualifierChar = value;
                OnPropertyChanged(() => QuoteChar);
                OnPropertyChanged(() => UseDelimeterOther);
                OnPropertyChanged(() => TreatDelimeterConsecutiveAsOne);
                OnPropertyChanged("UseQualifierOther");
            }
        }

        public string ExportDelimeterChar
        {
            get { return _exportDelimeterChar; }
            set
            {
                _exportDelimeterChar = value;
                OnPropertyChanged(() => ExportDelimeterChar);
                OnPropertyChanged(() => UseDelimeterOther);
                OnPropertyChanged("UseQualifierOther");
            }
        }

        public bool ExportIncludeQuoteCharacter
        {
            get { return _exportIncludeQuoteCharacter; }
            set
            {
                _exportIncludeQuoteCharacter = value;
                OnPropertyChanged(() => ExportIncludeQuoteCharacter);
                OnPropertyChanged(() => UseDelimeterOther);
            }
        }

        private string _delimiterChar;
        private string _qualifierChar;
        private string _exportDelimeterChar;
        private bool _exportIncludeQuoteCharacter;

        /// <summary>
        /// Copies each setting into the matching view-model property, with ExportIncludeQuoteFields
        /// mapped to ExportIncludeQuoteCharacter. UpdateSettings is its exact reverse, so both must
        /// list the same eleven properties.
        /// </summary>
        private void BindSettings()
        {
            UseDelimeterTab = _csvSettings.UseDelimeterTab;
            UseDelimeterSemicolon = _csvSettings.UseDelimeterSemicolon;
            UseDelimeterComma = _csvSettings.UseDelimeterComma;
            UseDelimeterSpace = _csvSettings.UseDelimeterSpace;
            UseDelimeterOther = _csvSettings.UseDelimeterOther;
            TreatDelimeterConsecutiveAsOne = _csvSettings.TreatDelimeterConsecutiveAsOne;
            DelimiterChar = _csvSettings.DelimiterChar;
            QuoteChar = _csvSettings.QuoteChar;
            UseRegionalDelimeter = _csvSettings.UseRegionalDelimeter;
            ExportDelimeterChar = _csvSettings.ExportDelimeterChar;
            ExportIncludeQuoteCharacter = _csvSettings.ExportIncludeQuoteFields;
        }
        private void UpdateSettings()
        {
            _csvSettings.UseDelimeterTab = UseDelimeterTab;
            _csvSettings.UseDelimeterSemicolon = UseDelimeterSemicolon;
            _csvSettings.UseDelimeterComma = UseDelimeterComma;
            _csvSettings.UseDelimeterSpace = UseDelimeterSpace;
            _csvSettings.UseDelimeterOther = UseDelimeterOther;
            _csvSettings.TreatDelimeterConsecutiveAsOne = TreatDelimeterConsecutiveAsOne;
            _csvSettings.DelimiterChar = DelimiterChar;
            _csvSettings.QuoteChar = QuoteChar;
            _csvSettings.UseRegionalDelimeter = UseRegionalDelimeter;
            _csvSettings.ExportDelimeterChar = ExportDelimeterChar;
            _csvSettings.ExportIncludeQuoteFields = ExportIncludeQuoteCharacter;
        }

        /// <summary>
        /// Restores export defaults in the view model only: quoting on, the culture's list
        /// separator and a double quote. The stored settings change only if Select follows.
        /// </summary>
        private void ResetCsvSettings(object state)
        {
            ExportIncludeQuoteCharacter = true;

            ExportDelimeterChar = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            QuoteChar = @"""";
        }

        /// <summary>
        /// errorMessage is always assigned the resource text, even on success, so callers should
        /// show it only when false comes back. Example: with quoting on, QuoteChar "," and
        /// ExportDelimeterChar "," give false. With quoting off, the same values give true.
        /// </summary>
        public bool ValidateQualifier(out string errorMessage)
        {
            errorMessage = Resources.QualifierCanNotbeTheSameAsImportOrExportDelimeter;

            if (!ExportIncludeQuoteCharacter)
            {
                IsValid = true;
                return true;
            }

            if (QuoteChar != ExportDelimeterChar)
            {
                IsValid = true;
                return true;
            }

            IsValid = false;
            return false;
        }

        private void DataSelected(object state)
        {
            // The check reads the view-model properties, and a failed check returns with the
            // dialog still open and the settings untouched. Writing back afterwards lets
            // SetDefaultsIfEmpty fill blanks in the stored settings.
            string errorMessage;

            ValidateQualifier(out errorMessage);

            if (!IsValid)
            {
                return;
            }

            UpdateSettings();
            SetDefaultsIfEmpty();

            DialogOk();
        }

        private void Cancel(object state)
        {
            DialogCancel();
        }
    }
}
