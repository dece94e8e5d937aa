namespace LorlaLia.Metrics.Interfaces
{
    public interface ISizeOfBusinessTracker
    {
        void Track();
    }
}
