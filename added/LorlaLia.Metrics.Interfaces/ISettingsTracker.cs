namespace LorlaLia.Metrics.Interfaces
{
    public interface ISettingsTracker
    {
        void Track();
    }
}
