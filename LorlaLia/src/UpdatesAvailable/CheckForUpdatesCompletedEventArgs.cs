/*
 * Carries the result of an update check to subscribers: the running and offered versions, plus the
 * service's upgrade flags and messages. All of these are copied at construction and are read-only
 * afterwards. IsUpdateAvailable reduces them to a single UpdateAvailableStatus.
 */
using System;
using LorlaLia.Interfaces;         

namespace LorlaLia.UpdatesAvailable
{
    public class CheckForUpdatesCompletedEventArgs : EventArgs
    {
        private readonly IVersion _currentVersion;
        private readonly IVersion _newVersion;
        private readonly string _recommendedUpgradeMessage;
        private readonly string _forcedUpgradeMessage;
        private readonly bool _newUpdateIsAvailable;
        private readonly bool _shouldBeUpgraded;
        private readonly bool _mustBeUpgraded;

        /// <summary>
        /// results is read immediately, so it must not be null; either version may be null.
        /// </summary>
        public CheckForUpdatesCompletedEventArgs(IVersion currentVersion, IVersion newVersion, ICheckForUpdateResults results)
        {
            _mustBeUpgraded = results.MustBeUpgraded;
            _shouldBeUpgraded = results.ShouldBeUpgraded;
            _forcedUpgradeMessage = results.MustBeUpgradedMessage;
            _recommendedUpgradeMessage = results.ShouldBeUpgradedMessage;
            _newUpdateIsAvailable = results.NotifyUpgradeAvailable;
            _currentVersion = currentVersion;
            _newVersion = newVersion;
        }

        public IVersion CurrentVersion
        {
            get { return _currentVersion; }
        }

        public UpdateAvailableStatus IsUpdateAvailable
        {
            // The checks run in order and the first match wins: a missing version means error
            // whatever the flags say, then forced, then recommended, then plain new update, then
            // none. For example, with both versions set, must false, should true and notify true,
            // the result is RecommendedUpdateAvailable.
            get 
            {
                if (_newVersion == null) return UpdateAvailableStatus.ErrorFindingUpdateAvailableStatus;
                else if (_currentVersion == null) return UpdateAvailableStatus.ErrorFindingUpdateAvailableStatus;
                else if (_mustBeUpgraded) return UpdateAvailableStatus.ForcedUpdateAvailable;
                else if (_shouldBeUpgraded) return UpdateAvailableStatus.RecommendedUpdateAvailable;
                else if (_newUpdateIsAvailable) return UpdateAvailableStatus.NewUpdateIsAvailable;
                else return UpdateAvailableStatus.NoUpdateAvailable;
            }
        }

        public string RecommendedUpgradeMessage
        {
            get { return _recommendedUpgradeMessage; }
        }

        /// <summary>
        /// Holds MustBeUpgradedMessage from the results.
        /// </summary>
        public string ForcedUpgradeMessage
        {
            get { return _forcedUpgradeMessage; }
        }

        public IVersion NewVersion
        {
            get { return _newVersion; }
        }
    }
}
