/*
 * Builds summary items that all share the one TaxAdjuster passed to this factory. Each overload
 * funnels down to Create(name, importCode), then fills in any extra properties it was given. An
 * empty name or import code becomes an empty string, not null.
 */
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    public class ResultsSummaryItemFactory : IResultsSummaryItemFactory
    {
        /// <summary>
        /// One concrete TaxAdjuster instance is handed to every item this factory creates.
        /// </summary>
        private readonly TaxAdjuster _taxAdjuster;

        public ResultsSummaryItemFactory(TaxAdjuster taxAdjuster)
        {
            _taxAdjuster = taxAdjuster;
        }

        /// <summary>
        /// The int quantity becomes a decimal NumberUnits. The import code is set here on top of
        /// the value the constructor already stored.
        /// </summary>
        public IResultsSummaryItem Create(string name, string importCode, decimal pricePerItem, decimal costPerItem, int quantity, ResultSummaryItemType summaryItemType, string unitDescription)
        {
            var item = Create(name, importCode);
            item.ImportCode = importCode;
            item.PricePerUnit = pricePerItem;
            item.NumberUnits = quantity;
            item.ItemType = summaryItemType;
            item.UnitDescriptions = unitDescription;
            item.CostPerUnit = costPerItem;
            return item;
        }

        /// <summary>
        /// Same as the overload above, but the import code stays empty.
        /// </summary>
        public IResultsSummaryItem Create(string name, decimal pricePerItem, decimal costPerItem, int quantity, ResultSummaryItemType summaryItemType, string unitDescription)
        {
            var item = Create(name);
            item.PricePerUnit = pricePerItem;
            item.NumberUnits = quantity;
            item.ItemType = summaryItemType;
            item.UnitDescriptions = unitDescription;
            item.CostPerUnit = costPerItem;
            return item;
        }
        public IResultsSummaryItem Create(string name, string importCode)
        {
            return new ResultsSummaryItem(name, importCode, _taxAdjuster);
        }

        public IResultsSummaryItem Create(string name)
        {
            return new ResultsSummaryItem(name, string.Empty, _taxAdjuster);
        }

        /// <summary>
        /// Generate calls this overload and then sets every field it needs on the blank item.
        /// </summary>
        public IResultsSummaryItem Create()
        {
            return Create(string.Empty, string.Empty);
        }
    }
}
