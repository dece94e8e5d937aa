namespace LorlaLia.VersionInfo
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// The update service's client; its endpoint is the "VersionInfo" client of the configuration.
    /// </summary>
    public class VersionInfoClient : ClientBase<VersionInfo>
    {
        public event EventHandler<GetVersionNumberAndUpdateURLAndMachineInfoCompletedEventArgs> GetVersionNumberAndUpdateURLAndMachineInfoCompleted;

        public void GetVersionNumberAndUpdateURLAndMachineInfoAsync(string machineInfo, string clientVersion)
        {
            InvokeAsync(
                (inValues, callback, state) => Channel.BeginGetVersionNumberAndUpdateURLAndMachineInfo((string)inValues[0], (string)inValues[1], callback, state),
                new object[] { machineInfo, clientVersion },
                EndGetVersionNumberAndUpdateURLAndMachineInfo,
                OnGetVersionNumberAndUpdateURLAndMachineInfoCompleted,
                null);
        }

        private object[] EndGetVersionNumberAndUpdateURLAndMachineInfo(IAsyncResult result)
        {
            string updateUrl, shouldBeUpgradedMessage, mustBeUpgradedMessage;
            bool notifyUpgradeAvailable, mustBeUpgraded, shouldBeUpgraded;
            var versionNumber = Channel.EndGetVersionNumberAndUpdateURLAndMachineInfo(out updateUrl, out notifyUpgradeAvailable, out mustBeUpgraded,
                out shouldBeUpgraded, out shouldBeUpgradedMessage, out mustBeUpgradedMessage, result);
            return new object[] { updateUrl, notifyUpgradeAvailable, mustBeUpgraded, shouldBeUpgraded, shouldBeUpgradedMessage, mustBeUpgradedMessage, versionNumber };
        }

        private void OnGetVersionNumberAndUpdateURLAndMachineInfoCompleted(object state)
        {
            var e = (InvokeAsyncCompletedEventArgs)state;
            GetVersionNumberAndUpdateURLAndMachineInfoCompleted?.Invoke(this,
                new GetVersionNumberAndUpdateURLAndMachineInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
}
