/*
 * Same pattern as the length rule, applied to quantity. The rule runs after the binding has
 * written to its source, takes the edging input item from the binding's data item (directly or
 * through a view model), and reports the item's own ValidateQuantity verdict and message. If no
 * item can be found, the rule reports the value as valid.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;

    public class EdgingItemQuantityValidator : ValidationRule
    {
        #region Constructors and Destructors

        public EdgingItemQuantityValidator()
        {
            // UpdatedValue makes Validate receive the BindingExpression after the source update,
            // and ValidatesOnTargetUpdated also checks source-to-target updates.
            this.ValidationStep = ValidationStep.UpdatedValue;
            this.ValidatesOnTargetUpdated = true;
        }

        #endregion

        #region Public Methods

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingExpression = value as BindingExpression;
            if (bindingExpression == null)
            {
                return new ValidationResult(true, string.Empty);
            }

            EdgingInputItem edgingInputItem = bindingExpression.DataItem as EdgingInputItem;
            // A wrapping view model takes precedence over a direct EdgingInputItem.
            var edgingItemViewModel = bindingExpression.DataItem as EdgingItemViewModel;
            if (edgingItemViewModel != null)
            {
                edgingInputItem = edgingItemViewModel.EdgingInputItem;
            }

            if (edgingInputItem == null)
            {
                return new ValidationResult(true, string.Empty);
            }

            string errorMessage;
            bool isValid = edgingInputItem.ValidateQuantity(out errorMessage);

            return new ValidationResult(isValid, errorMessage);
        }
        #endregion
    }
}
