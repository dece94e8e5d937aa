namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGenerateDelivery : IResultsSummaryGenerate
    {
    }
}
