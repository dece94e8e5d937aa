/*
 * Contract carrying the outcome of an update check: must-upgrade and should-upgrade flags, each
 * with its message, and whether to notify.
 */
namespace LorlaLia.UpdatesAvailable
{
    public interface ICheckForUpdateResults
    {
		bool MustBeUpgraded { get; set; }
	    bool ShouldBeUpgraded { get; set; }
	    string MustBeUpgradedMessage { get; set; }
	    string ShouldBeUpgradedMessage { get; set; }
		bool NotifyUpgradeAvailable { get; set; }
    }
}
