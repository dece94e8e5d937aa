/*
 * WPF validation rule that checks the material of the hardware item behind a binding, whether the
 * binding's data item is the item itself or a view model wrapping it. Because it runs at the
 * UpdatedValue step, WPF passes it the BindingExpression rather than the raw value.
 * ValidatesOnTargetUpdated also runs it when the target is refreshed from the source.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class SelectedMaterialValidator : ValidationRule
    {
        #region Public Methods

        public SelectedMaterialValidator()
        {
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public static void SetSettingsWrapper()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingExpression be = value as BindingExpression;

            // Anything that cannot be resolved to a hardware item passes, so the rule does not
            // block unrelated bindings.
            if (be == null)
            {
                return new ValidationResult(true, "");
            }

            HardwareInputItem hardwareInputItem = be.DataItem as HardwareInputItem;
            HardwareItemViewModel hardwareItemViewModel = be.DataItem as HardwareItemViewModel;

            // When the data item is the view model, its wrapped item replaces the failed direct
            // cast.
            if (hardwareItemViewModel != null)
            {
                hardwareInputItem = hardwareItemViewModel.HardwareInputItem;
            }

            if (hardwareInputItem == null)
            {
                return new ValidationResult(true, "");
            }

            string strValidationMessage;
            bool bResult = hardwareInputItem.ValidateMaterial(out strValidationMessage);
            return new ValidationResult(bResult, strValidationMessage);

        }

        #endregion
    }
}
