/*
 * Binding rule that checks the material chosen for a panel by asking the panel item itself,
 * whether the binding sits on the item or on its view model.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace LorlaLia.InputItems.Plugins.Panel.Validators
{
    /// <summary>
    /// Validates the Material selected by the user
    /// </summary>
    public class SelectedMaterialValidator : ValidationRule
    {
        public SelectedMaterialValidator()
        {
            // With the UpdatedValue step, WPF passes the BindingExpression as the value instead of
            // the raw input, which is why Validate reads its DataItem. ValidatesOnTargetUpdated
            // also runs the check when the source pushes a value.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public static void SetSettingsWrapper()
        {
           
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var expression = value as BindingExpression;
            if (expression == null)
            {
                return new ValidationResult(true, string.Empty);
            }
            var panelInputItem = expression.DataItem as PanelInputItem;
            var panelItemViewModel = expression.DataItem as PanelItemViewModel;
            if (panelItemViewModel != null)
            {
                panelInputItem = panelItemViewModel.PanelInputItem;
            }
            if (panelInputItem == null)
            {
                return new ValidationResult(true, string.Empty);
            }
            string materialErrorMessage;
            bool isValidMaterial = panelInputItem.ValidateMaterial(out materialErrorMessage);
            return new ValidationResult(isValidMaterial, materialErrorMessage);
        }
    }
}
