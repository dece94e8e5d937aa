/*
 * Declares a single parameterless call announcing that job materials changed.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobMaterialsChangedNotification
    {
        void NotifyChanged();
    }
}
