using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsSummary : ISettingsSummary
    {
        /// <summary>
        /// Gets or sets a value indicating whether profit is shown.
        /// </summary>
        /// <value>
        ///   <c>true</c> if profit is shown; otherwise, <c>false</c>.
        /// </value>
        public bool ShowProfit { get; set; }

        public bool ShowSheetUtilizationGraph { get; set; }

        public bool ShowPricingGraph { get; set; }
    }
}
