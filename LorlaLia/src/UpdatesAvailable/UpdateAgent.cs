/*
 * Checks a version service for updates in the background and reports the outcome through the
 * CheckForUpdatesCompleted event. CheckForUpdates queues a thread-pool item that reads the license
 * machine code and starts the async service call with the current version text. The service's
 * completion event, subscribed in the constructor, parses the returned version. It then builds a
 * CheckForUpdatesCompletedEventArgs from that version and the service's upgrade flags. A failed
 * call, or a check with no subscribers, raises nothing.
 */
using System;
using System.Reflection;
using System.Threading;
using LorlaLia.Handlers;
using LorlaLia.Interfaces;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Services;
using LorlaLia.VersionInfo;

namespace LorlaLia.UpdatesAvailable
{
    public class UpdateAgent : IUpdateAgent
    {
        private readonly ICryptoLicenseManager _cryptoLicenseManager;
        private readonly VersionInfoClient _versionServer;
        private readonly IVersion _version;
        /// <summary>
        /// Backing delegate for the public event; it also tells OnCheckForUpdatesCompleted whether
        /// anyone is listening.
        /// </summary>
        private event EventHandler<CheckForUpdatesCompletedEventArgs> _checkForUpdatesCompleted;
        /// <summary>
        /// Overwritten on every completed check that is delivered.
        /// </summary>
        private ICheckForUpdateResults _results;
        private readonly IExceptionHandler _exceptionHandler;

        public UpdateAgent(ICryptoLicenseManager cryptoLicenseManager, IVersion version, IVersionInfoClientFactory versionInfoClientFactory, IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            _cryptoLicenseManager = cryptoLicenseManager;
            _version = version;
            // One client per agent, subscribed once, so repeated checks all report through the
            // same handler.
            _versionServer = versionInfoClientFactory.Create();
            _versionServer.GetVersionNumberAndUpdateURLAndMachineInfoCompleted +=
                VersionServer_GetVersionNumberAndUpdateURLAndMachineInfoCompleted;
        }

        public event EventHandler<CheckForUpdatesCompletedEventArgs> CheckForUpdatesCompleted
        {
            add { _checkForUpdatesCompleted += value; }
            remove { _checkForUpdatesCompleted -= value; }
        }

        private void OnCheckForUpdatesCompleted(IVersion currentVersion, IVersion newVersion, 
                                                 GetVersionNumberAndUpdateURLAndMachineInfoCompletedEventArgs e)
        {
            // A service error ends the check silently, and subscribers receive no event for it.
            if (e.Error != null) return;
            if (_checkForUpdatesCompleted == null) return;

            CreateResults(e);

            var args = new CheckForUpdatesCompletedEventArgs(currentVersion, newVersion, _results);
            _checkForUpdatesCompleted(this, args);
        }

        private void CreateResults(GetVersionNumberAndUpdateURLAndMachineInfoCompletedEventArgs e)
        {
            _results = new CheckForUpdateResults(e)
                            {
                                MustBeUpgraded = e.MustBeUpgraded,
                                MustBeUpgradedMessage = e.MustBeUpgradedMessage,
                                NotifyUpgradeAvailable = e.NotifyUpgradeAvailable,
                                ShouldBeUpgraded = e.ShouldBeUpgraded,
                                ShouldBeUpgradedMessage = e.ShouldBeUpgradedMessage
                            };
        }

        public void CheckForUpdates()
        {
            ThreadPool.QueueUserWorkItem(CheckForUpdaes);
        }

        private void VersionServer_GetVersionNumberAndUpdateURLAndMachineInfoCompleted(object sender, GetVersionNumberAndUpdateURLAndMachineInfoCompletedEventArgs e)
        {
            var raised = false;
            try
            {
                Version newVersion;
                System.Version.TryParse(e.Result, out newVersion);
                var parsedVersion = new LorlaLiaVersion(newVersion);
                raised = true;
                OnCheckForUpdatesCompleted(_version, parsedVersion, e);
            }
            catch (TargetInvocationException)
            {
                // Reading e.Result on a failed or cancelled call throws TargetInvocationException;
                // when e.Error is set, this call returns without raising the event.
                if (!raised) OnCheckForUpdatesCompleted(_version, null, e);
            }
            catch(Exception exception)
            {
                // Other exceptions get the same attempt to report a null new version, unless the
                // event was already raised, and are then traced.
                if (!raised) OnCheckForUpdatesCompleted(_version, null, e);  
                _exceptionHandler.HandleWithTracing(exception);
            }
        }

        private void CheckForUpdaes(object o)
        {
            // Runs on the thread pool, so the license lookup does not block the caller of
            // CheckForUpdates.
            ILicenseInformation licenseInformation = _cryptoLicenseManager.GetLicenseInformation();
            _versionServer.GetVersionNumberAndUpdateURLAndMachineInfoAsync(licenseInformation.MachineCode, _version.ToString());
        }
    }
}
