/*
 * Copies the upgrade flags and messages from a version-service completion result into a settable
 * object exposed through ICheckForUpdateResults. The constructor reads all five values from the
 * event args, and every property can be overwritten later, as UpdateAgent does with the same
 * values.
 */
using LorlaLia.VersionInfo;

namespace LorlaLia.UpdatesAvailable
{
    public class CheckForUpdateResults : ICheckForUpdateResults
    {
        private bool _mustBeUpgraded;
        private bool _shouldBeUpgraded;
        private string _mustBeUpgradedMessage;
        private string _shouldBeUpgradedMessage;
        private bool _notifyUpgradeAvailable;

        /// <summary>
        /// Reads properties of args directly, so a null args throws NullReferenceException here.
        /// </summary>
        public CheckForUpdateResults(GetVersionNumberAndUpdateURLAndMachineInfoCompletedEventArgs args)
        {
            MustBeUpgraded = args.MustBeUpgraded;
            ShouldBeUpgraded = args.ShouldBeUpgraded;
            MustBeUpgradedMessage = args.MustBeUpgradedMessage;
            ShouldBeUpgradedMessage = args.ShouldBeUpgradedMessage;                                                                              
            NotifyUpgradeAvailable = args.NotifyUpgradeAvailable;
        }
        
        /// <summary>
        /// Takes precedence over ShouldBeUpgraded and NotifyUpgradeAvailable when
        /// CheckForUpdatesCompletedEventArgs picks a status.
        /// </summary>
        public bool MustBeUpgraded
        {
            get { return _mustBeUpgraded; }
            set { _mustBeUpgraded = value; }
        }

        public bool ShouldBeUpgraded
        {
            get { return _shouldBeUpgraded; }
            set { _shouldBeUpgraded = value; }
        }

        public string MustBeUpgradedMessage
        {
            get { return _mustBeUpgradedMessage; }
            set { _mustBeUpgradedMessage = value; }
        }

        public string ShouldBeUpgradedMessage
        {
            get { return _shouldBeUpgradedMessage; }
            set { _shouldBeUpgradedMessage = value; }
        }

        /// <summary>
        /// The lowest-priority flag in that status choice, used only when neither upgrade flag is
        /// set.
        /// </summary>
        public bool NotifyUpgradeAvailable
        {
            get { return _notifyUpgradeAvailable; }
            set { _notifyUpgradeAvailable = value; }
        }
    }
}
