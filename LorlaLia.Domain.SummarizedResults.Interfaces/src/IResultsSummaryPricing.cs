/*
 * Read-only totals for a whole summary: cost, profit, each tax, and price both excluding and
 * including taxes.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryPricing
    {
        decimal TotalPriceExclTaxes { get; }

        decimal TotalCost { get; }

        decimal TotalProfit { get; }

        decimal TotalPriceInclTaxes { get; }

        decimal TotalTax1Amount { get; }

        decimal TotalTax2Amount { get; }
    }
}
