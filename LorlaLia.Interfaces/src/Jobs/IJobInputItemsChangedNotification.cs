/*
 * Declares a single parameterless call announcing that job input items changed.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobInputItemsChangedNotification
    {
        void NotifyChanged();
    }
}
