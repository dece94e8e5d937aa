/*
 * Checks a hardware item's quantity in WPF bindings by calling the item's ValidateQuantity and
 * returning its success flag and message.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareItemQuantityValidator : ValidationRule
    {
        public HardwareItemQuantityValidator()
        {
            // With UpdatedValue, the rule runs after the source is updated and receives the
            // BindingExpression. ValidatesOnTargetUpdated also runs it when the source updates the
            // target.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            var bindingExpression = value as BindingExpression;
           
            if (bindingExpression == null)
            {
                return new System.Windows.Controls.ValidationResult(true, "");
            }

            var item = bindingExpression.DataItem as HardwareInputItem;
            var catalogItem = bindingExpression.DataItem as HardwareItemViewModel;

            // A HardwareItemViewModel is unwrapped to its HardwareInputItem, and any other data
            // item passes.
            if (catalogItem != null)
            {
                item = catalogItem.HardwareInputItem;
            }
            
            if(item == null)
            {
                return new System.Windows.Controls.ValidationResult(true, "");
            }

            string errorMessage;
            var validationSucceeded = item.ValidateQuantity(out errorMessage);

            return new System.Windows.Controls.ValidationResult(validationSucceeded, errorMessage);
        }
    }

    
}
