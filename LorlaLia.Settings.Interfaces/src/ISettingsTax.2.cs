/*
 * Declares settings for up to two named taxes, each with a percentage and an apply flag, plus a
 * tax number.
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
        /// Unlike the other members this has only a getter, so callers cannot set it directly.
        /// </summary>
        bool TaxChargeAny { get; }
        bool TaxChargeApply { get; set; }
        string Tax2Name { get; set; }
        bool TaxSecondChargeApply { get; set; }
        bool Tax2CompoundTax1 { get; set; }
    }
}
