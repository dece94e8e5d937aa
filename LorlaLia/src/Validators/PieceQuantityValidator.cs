/*
 * Checks a piece's quantity by asking the bound piece to validate itself, so this rule has no
 * quantity logic of its own.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLiaDL.Interfaces;

namespace LorlaLia.Validators
{
    public class PieceQuantityValidator : ValidationRule
    {
        public PieceQuantityValidator()
        {
            // With the UpdatedValue step, WPF passes the BindingExpression to Validate instead of
            // the raw input, which is why Validate casts value to BindingExpression.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingExpression = value as BindingExpression;
            // Anything that is not a binding, or is not bound to an IPiece, passes.
            if (bindingExpression == null) return new ValidationResult(true, "");

            var piece = bindingExpression.DataItem as IPiece;
            if (piece == null) return new ValidationResult(true, "");

            string errorMessage;
            var result = piece.ValidateQuantity(out errorMessage);
            return new ValidationResult(result, errorMessage);
        }
    }
}
