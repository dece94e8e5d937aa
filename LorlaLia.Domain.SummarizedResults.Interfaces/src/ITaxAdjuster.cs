/*
 * Computes each of the two taxes, either for a single value or as a total over a set of summary
 * items.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface ITaxAdjuster
    {
        decimal CalculateTax1(decimal value);
        decimal CalculateTax2(decimal value);
        decimal CalculateTax1Total(IResultsSummaryItems summaryItems);
        decimal CalculateTax2Total(IResultsSummaryItems summaryItems);
    }
}
