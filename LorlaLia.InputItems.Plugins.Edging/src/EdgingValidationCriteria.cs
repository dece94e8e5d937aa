/*
 * Answers whether an edging item passes its quantity, material and length checks. The item's own
 * Validate methods do the work, and their messages are discarded.
 */
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Materials;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingValidationCriteria
    {
        readonly EdgingInputItem edgingInputItem;
        public EdgingValidationCriteria(IJobInputItem edgingInputItem)
        {
            // The cast throws InvalidCastException if the argument is not an EdgingInputItem.
            this.edgingInputItem = (EdgingInputItem)edgingInputItem;
        }
        public bool IsValid()
        {
            // Checks run in the order quantity, material, length, and the chain stops at the first
            // failure.
            return IsValidQuantity() && IsMaterialValid() && IsValidLength();
        }
        public bool IsValidQuantity()
        {
            string quantityErrorMessage;
            return edgingInputItem.ValidateQuantity(out quantityErrorMessage);
        }
        public bool IsValidLength()
        {
            string lengthErrorMessage;
            return edgingInputItem.ValidateLength(out lengthErrorMessage);
        }
        public bool IsMaterialValid()
        {
            string materialErrorMessage;
            return edgingInputItem.ValidateMaterial(out materialErrorMessage);
        }
    }
}
