namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGeneratePanelUsage : IResultsSummaryGenerate
    {
    }
}
