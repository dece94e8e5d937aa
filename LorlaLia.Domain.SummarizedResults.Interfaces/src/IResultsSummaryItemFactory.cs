/*
 * Creates summary items through overloads that range from a fully specified line down to an empty
 * one.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryItemFactory
    {
        /// <summary>
        /// Quantity is an int here, while items hold NumberUnits as a decimal.
        /// </summary>
        IResultsSummaryItem Create(string name, string importCode, decimal pricePerItem, decimal costPerItem, int quantity, ResultSummaryItemType summaryItemType, string unitDescription);
        /// <summary>
        /// Same as the first overload but without an import code.
        /// </summary>
        IResultsSummaryItem Create(string name, decimal pricePerItem, decimal costPerItem, int quantity, ResultSummaryItemType summaryItemType, string unitDescription);
        IResultsSummaryItem Create(string name, string importCode);
        IResultsSummaryItem Create(string name);
        IResultsSummaryItem Create();
    }
}
