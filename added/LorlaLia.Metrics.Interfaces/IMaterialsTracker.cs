namespace LorlaLia.Metrics.Interfaces
{
    public interface IMaterialsTracker
    {
        void Track();
    }
}
