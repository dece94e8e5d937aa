/*
 * Rejects a piece whose material is still one of the placeholder entries and shows the localized
 * prompt to pick a material. Every other case passes.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Forms.ViewModels;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using Resources = LorlaLia.Properties.Resources;

namespace LorlaLia.Validators
{
    public class SelectedSheetMaterialValidator : ValidationRule
    {
        public SelectedSheetMaterialValidator()
        {
            // These settings make Validate receive the BindingExpression and also run when the
            // target updates, not only on user input.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingExpression = value as BindingExpression;
            if (bindingExpression == null) return new ValidationResult(true, "");

            var piece = bindingExpression.DataItem as PieceViewModel;
            // Only PieceViewModel items are checked. Other data items pass, and so does a piece
            // with no material at all.
            if (piece == null) return new ValidationResult(true, "");

            var material = piece.Material;
            if (material == null) return new ValidationResult(true, "");

            // Both placeholder entries count as no real choice.
            if (material == SheetMaterial.PleaseSelectMaterial ||
                material == SheetMaterial.BlankMaterial)
                return new ValidationResult(false, Resources.SelectAMaterial);

            return new ValidationResult(true, "");
        }
    }
}
