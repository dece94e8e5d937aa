namespace LorlaLia.InputItems.Interfaces
{
    public interface IJobInputItemOptimizationDetails
    {
    }
}
