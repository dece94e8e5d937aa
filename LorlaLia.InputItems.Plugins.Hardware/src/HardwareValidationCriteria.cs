
/*
 * Combines the hardware item's own quantity and material checks into one pass/fail answer and
 * discards the message each check produces. IsValid short-circuits, so the material check runs
 * only when the quantity check passes.
 */
namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareValidationCriteria
    {
        private readonly HardwareInputItem _hardwareInputItem;

        public HardwareValidationCriteria(LorlaLia.InputItems.Interfaces.IJobInputItem hardwareInputItem)
        {
            // The direct cast makes any other IJobInputItem implementation fail here, at
            // construction, rather than on a later check.
            this._hardwareInputItem = (HardwareInputItem)hardwareInputItem;
        }

        public bool IsValid()
        {
            if (IsQuantityValid() && IsMaterialValid())
                return true;

            return false;
        }

        public bool IsQuantityValid()
        {
            string strValidationMessage;
            return _hardwareInputItem.ValidateQuantity(out strValidationMessage);
        }

        public bool IsMaterialValid()
        {
            string strValidationMessage;
            return _hardwareInputItem.ValidateMaterial(out strValidationMessage);
        }
    }
}
