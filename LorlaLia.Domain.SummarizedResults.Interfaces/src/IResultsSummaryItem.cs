/*
 * One quote line: name, import code, unit price and cost, quantity, unit description and item
 * type. Profit, line totals and the two tax amounts are get-only, with each tax switched by its
 * own Apply flag.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryItem
    {
        string Name { get; set; }
        string ImportCode { get; set; }
        decimal BaseMeasureNumberUnits { get; set; }
        decimal PricePerUnit { get; set; }
        decimal CostPerUnit { get; set; }
        decimal ProfitPerUnit { get; }
        string UnitDescriptions { get; set; }

        ResultSummaryItemType ItemType { get; set; }
        decimal NumberUnits { get; set; }

        /// <summary>
        /// Callers influence these only through the settable unit values, quantity and tax flags.
        /// </summary>
        decimal LineCost { get; }

        decimal LineProfit { get; }

        decimal LinePriceExclTax { get; }

        decimal LinePriceInclTax { get; }

        bool ApplyTax1 { get; set; }
        decimal Tax1Amount { get; }

        bool ApplyTax2 { get; set; }
        decimal Tax2Amount { get; }
    }
}
