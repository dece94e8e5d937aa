/*
 * Creates an empty-to-fill item collection for a summary.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryItemsFactory
    {
        IResultsSummaryItems Create();
    }
}
