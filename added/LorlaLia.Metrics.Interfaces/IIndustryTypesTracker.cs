namespace LorlaLia.Metrics.Interfaces
{
    public interface IIndustryTypesTracker
    {
        void Track();
    }
}
