namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGeneratePanelCutting : IResultsSummaryGenerate
    {
    }
}
