/*
 * A WPF validation rule that checks an edging item's length by asking the item itself, not by
 * inspecting the typed text. The bound data item can be the input item or a view model wrapping
 * one, and it is resolved to the input item. The rule returns the item's ValidateLength result and
 * message. A value that cannot be resolved to an item passes.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;

    public class EdgingItemLengthValidator : ValidationRule
    {
        #region Constructors and Destructors

        public EdgingItemLengthValidator()
        {
            // With UpdatedValue, Validate runs after the source has been updated and receives the
            // BindingExpression instead of the raw value.
            this.ValidationStep = ValidationStep.UpdatedValue;
            // Also validates when the target is updated from the source, so an invalid length is
            // flagged when the item is first shown.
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
            var edgingItemViewModel = bindingExpression.DataItem as EdgingItemViewModel;
            // When the data item is a view model, its wrapped input item replaces the direct cast.
            if (edgingItemViewModel != null)
            {
                edgingInputItem = edgingItemViewModel.EdgingInputItem;
            }
            
            if (edgingInputItem == null)
            {
                return new ValidationResult(true, string.Empty);
            }

            string errorMessage = string.Empty;
            bool isValid = edgingInputItem.ValidateLength(out errorMessage);

            return new ValidationResult(isValid, errorMessage);
        }
        #endregion
    }
}
