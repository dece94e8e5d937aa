/*
 * Tax settings: a tax number, and two taxes that each have a name, a percentage and a switch to
 * apply the charge. A further switch sets whether the second tax compounds on the first.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsTax
    {
        string TaxNumber { get; set; }

        decimal Tax1Percentage { get; set; }

        decimal Tax2Percentage { get; set; }

        string Tax1Name { get; set; }

        /// <summary>
        /// This property has no setter, so callers can read it but cannot assign it through this
        /// interface.
        /// </summary>
        bool TaxChargeAny { get; }

        bool TaxChargeApply { get; set; }

        string Tax2Name { get; set; }

        bool TaxSecondChargeApply { get; set; }

        bool Tax2CompoundTax1 { get; set; }      
    }
}
