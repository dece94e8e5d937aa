using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.InputItems.Plugins.Group;
using LorlaLia.Languages;

namespace LorlaLia.InputItems.Plugins.Group
{
    /// <summary>
    /// Provides quantity validation rules for a <see cref="GroupInputItem"/>.
    /// The check itself is done by the item.
    /// </summary>
    public class GroupItemQuantityValidator : ValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupItemQuantityValidator"/> class.
        /// </summary>
        public GroupItemQuantityValidator()
        {
            // Runs after the value is written to the source, so the item already holds the new
            // quantity when checked.
            ValidationStep = ValidationStep.UpdatedValue;
            // Also validates when the target is first filled, so a bad stored quantity shows at
            // once.
            ValidatesOnTargetUpdated = true;
        }

        /// <summary>
        /// This function performs the proper checking of a input of the quantity.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // UpdatedValue passes a BindingExpression instead of the raw value; anything else
            // counts as valid.
            var bindingExpr = value as BindingExpression;
            if (bindingExpr == null)
            {
                return new ValidationResult(true, "");
            }
            var pieceItem = bindingExpr.DataItem as GroupInputItem;
            // The binding may go to the item or to its view model; both are resolved to the same
            // GroupInputItem.
            var pieceItemViewModel = bindingExpr.DataItem as GroupInputItemViewModel;
            if(pieceItemViewModel != null) {
                pieceItem = pieceItemViewModel.GroupInputItem;
            }
            if (pieceItem == null)
            {
                // Other data items are not this rule's business and pass.
                return new ValidationResult(true, "");
            }
            string error;
            var isValid = pieceItem.ValidateQuantity(out error);
            return new ValidationResult(isValid, error);
        }
    }
}
