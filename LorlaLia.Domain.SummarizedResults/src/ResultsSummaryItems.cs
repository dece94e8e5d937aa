using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    /// <summary>
    /// The line items of a summary, kept in the order they are added.
    /// </summary>
    public class ResultsSummaryItems : IResultsSummaryItems
    {
        private readonly List<IResultsSummaryItem> _items;

        public ResultsSummaryItems()
        {
            _items = new List<IResultsSummaryItem>();
        }

        public void AddItems(IEnumerable<IResultsSummaryItem> newItem)
        {
            _items.AddRange(newItem);
        }

        public void Add(IResultsSummaryItem newItem)
        {
            _items.Add(newItem);
        }

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Sum of the line prices before tax.
        /// </summary>
        public decimal GetTotal()
        {
            return _items.Sum(item => item.LinePriceExclTax);
        }

        public decimal GetTotalCost()
        {
            return _items.Sum(item => item.LineCost);
        }

        public IEnumerable<IResultsSummaryItem> GetItems()
        {
            return _items;
        }
    }
}
