/*
 * WPF validation rule for the qualifier (quote) field. After a binding has pushed its value, it
 * asks the bound CsvExportSettingsSelectorViewModel whether the quote and delimiter may coexist,
 * and it reports that view model's message.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    public class CsvSettingsQualifierValidator : ValidationRule
    {
        public CsvSettingsQualifierValidator()
        {
            // With UpdatedValue, WPF passes the BindingExpression rather than the raw value to
            // Validate, which lets the rule reach the data item. ValidatesOnTargetUpdated also
            // runs the rule when the source updates the control.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        /// <summary>
        /// Any data item other than an export settings view model with settings passes. An
        /// ISettingsCsv item alone is not enough, because validation goes through the view model.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingExpr = value as BindingExpression;
            if (bindingExpr == null)
            {
                return new ValidationResult(true, "");
            }
            ISettingsCsv csvSettings = bindingExpr.DataItem as ISettingsCsv;
            var csvExportSettingsView = bindingExpr.DataItem as CsvExportSettingsSelectorViewModel;
            if (csvExportSettingsView != null)
            {
                csvSettings = csvExportSettingsView.CsvSettings;
            }
            if (csvSettings == null || csvExportSettingsView == null)
            {
                return new ValidationResult(true, "");
            }
            string errorMessage;
            var isValid = csvExportSettingsView.ValidateQualifier(out errorMessage);
            return new ValidationResult(isValid, errorMessage);
        }
    }

}
