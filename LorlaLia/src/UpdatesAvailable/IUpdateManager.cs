/*
 * Contract for ordinary and urgent update checks, plus the status values an update check can
 * report.
 */
namespace LorlaLia.UpdatesAvailable
{
    public interface IUpdateManager
    {
        void CheckForUpdate();
        void CheckForUrgentUpdate();
    }

    public enum UpdateAvailableStatus
    {
        NoUpdateAvailable,
		NewUpdateIsAvailable,	//optional update
		ErrorFindingUpdateAvailableStatus,
		RecommendedUpdateAvailable,
		ForcedUpdateAvailable	//required update
	}
}
