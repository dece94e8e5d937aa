using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    /// <summary>
    /// Totals over a summary's items, worked out on every read so that items added after
    /// construction are included.
    /// </summary>
    public class ResultsSummaryPricing : IResultsSummaryPricing
    {
        private readonly IResultsSummaryItems _summaryItems;
        private readonly ITaxAdjuster _taxAdjuster;

        public ResultsSummaryPricing(IResultsSummaryItems summaryItems, ITaxAdjuster taxAdjuster)
        {
            _summaryItems = summaryItems;
            _taxAdjuster = taxAdjuster;
        }

        public decimal TotalPriceExclTaxes
        {
            get { return _summaryItems.GetTotal(); }
        }

        public decimal TotalCost
        {
            get { return _summaryItems.GetTotalCost(); }
        }

        public decimal TotalProfit
        {
            get { return TotalPriceExclTaxes - TotalCost; }
        }

        public decimal TotalPriceInclTaxes
        {
            get { return TotalPriceExclTaxes + TotalTax1Amount + TotalTax2Amount; }
        }

        public decimal TotalTax1Amount
        {
            get { return _taxAdjuster.CalculateTax1Total(_summaryItems); }
        }

        public decimal TotalTax2Amount
        {
            get { return _taxAdjuster.CalculateTax2Total(_summaryItems); }
        }
    }
}
