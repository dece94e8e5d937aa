/*
 * Checks a sub-sheet length entered through a WPF binding: the value must convert to a number
 * above zero, and after that the input view model's own length rule must pass.
 */
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Materials.Validators
{
    public class SubSheetLengthValidator : ValidationRule
    {
        /// <summary>
        /// UpdatedValue makes WPF run the rule after the source is updated and pass the
        /// BindingExpression instead of the raw text, which is why Validate reads the view model;
        /// ValidatesOnTargetUpdated also checks values loaded from the source.
        /// </summary>
        public SubSheetLengthValidator()
        {
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            var valueAsBindingExpression = value as BindingExpression;
            // Anything other than a binding to a MaterialSubSizeInputViewModel passes unchecked.
            if (valueAsBindingExpression == null) return new ValidationResult(true, "");

            var materialSubSizeViewModel = valueAsBindingExpression.DataItem as MaterialSubSizeInputViewModel;
            if (materialSubSizeViewModel == null) return new ValidationResult(true, "");

            // A length of 0 or below, or one that fails to convert, gets the same
            // greater-than-zero message.
            try
            {
                var numericValue = Services.LorlaLiaConversion.ToDouble(materialSubSizeViewModel.Length);
                if (numericValue <= 0)
                {
                    return new ValidationResult(false, Resources.PleaseEnterAValueGreaterThanZero);
                }
            }
            catch
            {
                return new ValidationResult(false, Resources.PleaseEnterAValueGreaterThanZero);
            }

            string error;
            // The view model's own length rule decides the final result and supplies its error
            // text.
            var success = materialSubSizeViewModel.ValidateLength(out error);
            return new ValidationResult(success, error);
        }
    }
}
