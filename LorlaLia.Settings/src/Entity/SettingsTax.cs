/*
 * Holds a tax number and up to two named taxes, each with its own percentage and an on/off switch.
 * A compounding flag for the second tax is stored alongside them. TaxChargeAny is the only
 * computed member; it reads the two switches each time it is asked, so no stored value has to be
 * kept in step with them.
 */
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    /// <summary>
    /// Percentages are decimals and are not range-checked, so values of zero, over 100 or below
    /// zero are all kept as given.
    /// </summary>
    public class SettingsTax : ISettingsTax, IResultsSummaryPricingSettings
    {
        /// <summary>
        /// Gets or sets the tax number.
        /// </summary>
        /// <value>
        /// The tax number.
        /// </value>
        public string TaxNumber { get; set; }

        /// <summary>
        /// Gets or sets the tax1 percentage.
        /// </summary>
        /// <value>
        /// The tax1 percentage.
        /// </value>
        public decimal Tax1Percentage { get; set; }

        /// <summary>
        /// Gets or sets the tax2 percentage.
        /// </summary>
        /// <value>
        /// The tax2 percentage.
        /// </value>
        public decimal Tax2Percentage { get; set; }

        /// <summary>
        /// Gets or sets the name of the tax1.
        /// </summary>
        /// <value>
        /// The name of the tax1.
        /// </value>
        public string Tax1Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [tax charge apply].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tax charge apply]; otherwise, <c>false</c>.
        /// </value>
        public bool TaxChargeApply { get; set; }

        /// <summary>
        /// Gets or sets the name of the tax2.
        /// </summary>
        /// <value>
        /// The name of the tax2.
        /// </value>
        public string Tax2Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [tax2 charge apply].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tax2 charge apply]; otherwise, <c>false</c>.
        /// </value>
        public bool TaxSecondChargeApply { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [tax2 charge on tax1].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tax2 charge on tax1]; otherwise, <c>false</c>.
        /// </value>
        public bool Tax2CompoundTax1 { get; set; }

        bool IResultsSummaryPricingSettings.Tax1ChargeApply
        {
            get { return TaxChargeApply; }
        }

        bool IResultsSummaryPricingSettings.Tax2ChargeApply
        {
            get { return TaxSecondChargeApply; }
        }

        /// <summary>
        /// True when at least one of the two taxes is switched on. For example, TaxChargeApply
        /// false and TaxSecondChargeApply true gives true, and both false gives false. Percentages,
        /// names and Tax2CompoundTax1 play no part in the result.
        /// </summary>
        public bool TaxChargeAny
        {
            get
            {
                // The first switch is checked first, and a true result returns at once without
                // reading the second.
                if (TaxChargeApply == true)
                    return true;
                else if (TaxSecondChargeApply == true)
                    return true;
                else
                    return false;
            }
        }
    }
}
