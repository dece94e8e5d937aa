namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGenerateEdgingUsage : IResultsSummaryGenerate
    {
    }
}
