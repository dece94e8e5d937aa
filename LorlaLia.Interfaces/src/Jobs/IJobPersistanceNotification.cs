/*
 * Declares a single parameterless call announcing that a job was persisted.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobPersistanceNotification
    {
        void NotifyPersistance();
    }
}
