/*
 * WPF validation rule that checks an edging item's material selection for a bound control.
 */
using LorlaLia.Materials;
using LorlaLia.Settings.Interfaces;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class SelectedMaterialValidator : ValidationRule
    {
        public SelectedMaterialValidator()
        {
            // With UpdatedValue, WPF passes the BindingExpression as the value after the source is
            // updated, not the raw input.
            ValidationStep = ValidationStep.UpdatedValue;
            // The rule also runs when the target is refreshed from the source, so a bad material
            // shows as invalid as soon as it is bound.
            ValidatesOnTargetUpdated = true;
        }

        public static void SetSettingsWrapper()
        {
            
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Any value that is not a BindingExpression is treated as valid.
            var bindStatus = value as System.Windows.Data.BindingExpression;
            if (bindStatus == null)
            {
                return new ValidationResult(true, "");
            }
            // The binding may sit on an item or on its view model. The view model's item takes
            // precedence.
            var edgingInputItem = bindStatus.DataItem as EdgingInputItem;
            var viewModelItem = bindStatus.DataItem as EdgingItemViewModel;
            if (viewModelItem != null)
            {
                edgingInputItem = viewModelItem.EdgingInputItem;
            }
            if (edgingInputItem == null)
            {
                // No resolvable item means nothing to check, so the value counts as valid.
                return new ValidationResult(true, "");
            }
            string errorMsg;
            var valid = edgingInputItem.ValidateMaterial(out errorMsg);
            // The item's material error message becomes the validation error text.
            return new ValidationResult(valid, errorMsg);
        }
    }
}
