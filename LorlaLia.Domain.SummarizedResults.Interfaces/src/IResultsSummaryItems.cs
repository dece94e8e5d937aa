/*
 * Mutable list of summary items with single and bulk adds and clearing. It gives two totals, one
 * overall and one of cost.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryItems
    {
        void AddItems(IEnumerable<IResultsSummaryItem> newItem);
        void Add(IResultsSummaryItem newItem);
        void Clear();
        decimal GetTotal();
        decimal GetTotalCost();
        IEnumerable<IResultsSummaryItem> GetItems();
    }
}
