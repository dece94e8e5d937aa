/*
 * Bundles a summary's line items, the pricing settings behind them and the resulting price totals.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummary
    {
        IResultsSummaryItems SummaryItems { get; }
        IResultsSummaryPricingSettings SummaryPricingSettings { get; }
        IResultsSummaryPricing SummaryPricing { get; }
    }
}
