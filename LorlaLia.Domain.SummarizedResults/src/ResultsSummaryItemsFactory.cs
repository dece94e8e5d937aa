using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    public class ResultsSummaryItemsFactory : IResultsSummaryItemsFactory
    {
        public IResultsSummaryItems Create()
        {
            return new ResultsSummaryItems();
        }
    }
}
