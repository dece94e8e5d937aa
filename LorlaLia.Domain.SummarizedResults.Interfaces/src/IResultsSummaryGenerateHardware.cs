namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGenerateHardware : IResultsSummaryGenerate
    {
    }
}
