/*
 * Declares a single parameterless call announcing a job reload.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobLoaderNotification
    {
        void NotifyReload();
    }
}
