/*
 * Checks a sub-sheet width entered through a WPF binding: the value must be a number above zero,
 * and after that the input view model's own width rule must pass.
 */
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Materials.Validators
{
    public class SubSheetWidthValidator : ValidationRule
    {
        /// <summary>
        /// UpdatedValue makes WPF hand Validate the BindingExpression after the source update, so
        /// the rule reads the view model; ValidatesOnTargetUpdated also checks values coming from
        /// the source.
        /// </summary>
        public SubSheetWidthValidator()
        {
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            var valueAsBindingExpression = value as BindingExpression;
            if (valueAsBindingExpression == null) return new ValidationResult(true, "");

            var materialSubSizeViewModel = valueAsBindingExpression.DataItem as MaterialSubSizeInputViewModel;
            // Anything other than a binding to a MaterialSubSizeInputViewModel passes unchecked.
            if (materialSubSizeViewModel == null) return new ValidationResult(true, "");

            try
            {
                // Any exception from the conversion reports the greater-than-zero message.
                var numericValue = Services.LorlaLiaConversion.ToDouble(materialSubSizeViewModel.Width);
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
            // The view model's own width rule decides the final result and supplies its error
            // text.
            var success = materialSubSizeViewModel.ValidateWidth(out error);
            return new ValidationResult(success, error);
        }
    }
}
