namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGenerateEdgingMachining : IResultsSummaryGenerate
    {
    }
}
