/*
 * Code-behind for the import delimiter window, plus a WPF validation rule. The rule asks a dialog
 * view model whether the quote and separator may be the same character and turns its answer and
 * message into a ValidationResult.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Data;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    /// <summary>
    /// Interaction logic for CsvImportDelimiterSettingsView.xaml
    /// </summary>
    public partial class CsvImportDelimiterSettingsView : WindowBase
    {
        public CsvImportDelimiterSettingsView()
        {
            InitializeComponent();
        }
    }

    public class CsvImportSettingsQualifierValidator : ValidationRule
    {
        public CsvImportSettingsQualifierValidator()
        {
            // With the UpdatedValue step, WPF passes the BindingExpression instead of the raw
            // value, and Validate needs it to reach the bound source. ValidatesOnTargetUpdated
            // also runs the rule when the source pushes a value to the control.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            var validationExpression = value as BindingExpression;
            if (validationExpression == null)
                return new ValidationResult(true, "");

            var csvSettings = validationExpression.DataItem as ISettingsCsv;
            // Only a CsvImportDialogSelectorViewModel source is checked. Any other data item,
            // including a bare ISettingsCsv, is reported valid.
            var csvSelectorDialog = validationExpression.DataItem as CsvImportDialogSelectorViewModel;
            if (csvSelectorDialog != null)
            {
                csvSettings = csvSelectorDialog.CsvSettings;
            }
            
            if (csvSettings == null || csvSelectorDialog == null)
                return new ValidationResult(true, "");

            string errorMessage;
            var isValid = csvSelectorDialog.ValidateQualifier(out errorMessage);

            return new ValidationResult(isValid, errorMessage);
        }
    }
}
