/*
 * Holds one pricing summary: its list of summary items, the pricing settings, and a pricing object
 * built over those items with a tax adjuster. The constructor wires all three together, and the
 * private setters keep them fixed for the life of the instance. Callers fill SummaryItems
 * afterwards, and SummaryPricing works over that same collection.
 */
namespace LorlaLia.Domain.SummarizedResults
{
    using System.Diagnostics;
    using Interfaces;

    public class ResultsSummary : IResultsSummary
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IResultsSummaryItems _summaryItems;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IResultsSummaryPricingSettings _summaryPricingSettings;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IResultsSummaryPricing _summaryPricing;

        public ResultsSummary(TaxAdjuster taxAdjuster, IResultsSummaryPricingSettings resultsSummaryPricingSettings)
        {
            SummaryPricingSettings = resultsSummaryPricingSettings;
            // The items must exist before the pricing object, because the pricing is built over
            // this same collection rather than over a copy.
            SummaryItems = new ResultsSummaryItems();
            // The settings stored above are not passed to the pricing object here; only the items
            // and the tax adjuster are.
            SummaryPricing = new ResultsSummaryPricing(SummaryItems, taxAdjuster);
        }

        public IResultsSummaryItems SummaryItems
        {
            get { return _summaryItems; }
            private set { _summaryItems = value; }
        }

        public IResultsSummaryPricingSettings SummaryPricingSettings
        {
            get { return _summaryPricingSettings; }
            private set { _summaryPricingSettings = value; }
        }

        public IResultsSummaryPricing SummaryPricing
        {
            get { return _summaryPricing; }
            private set { _summaryPricing = value; }
        }
    }
}
