/*
 * Runs the licensing checks in a fixed order: license information, then the licensing library,
 * then the digital signature. A mock flag or an override value skips all of them. The first check
 * that fails logs a debug message, publishes its own tracking event with
 * EventHandlers.NameAndVersion as payload, calls CleanSubSystems and ends the run, so later checks
 * never execute. CryptoLicenseManager must be assigned before Run gets past the skip test, because
 * Run calls it directly.
 */
using System.Reflection;
using log4net;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Implementations;
using LorlaLia.Licensing.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace Licensing
{
    public sealed partial class CrackPreventionGuard : ICrackPrevention
    {
        private readonly ISignatureVerifier _signatureVerifier;
        private readonly ILicensingLibraryVerifier _licensingLibraryVerifier;
        private readonly INotificationDialog _notificationDialog;
        private readonly IApplicationWrapper _applicationWrapper;
        private readonly ILog _log;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILicensingInformationVerifier _licensingInformationVerifier;

        private static string _newMachineCode;
        private static string _code;

        public CrackPreventionGuard(ISignatureVerifier signatureVerifier,
            ILicensingLibraryVerifier licensingLibraryVerifier,
            INotificationDialog notificationDialog,
            IApplicationWrapper applicationWrapper,
            ILog log,
            IEventAggregator eventAggregator,
            ILicensingInformationVerifier licensingInformationVerifier)
        {
            _signatureVerifier = signatureVerifier;
            _licensingLibraryVerifier = licensingLibraryVerifier;
            _notificationDialog = notificationDialog;
            _applicationWrapper = applicationWrapper;
            _log = log;
            _eventAggregator = eventAggregator;
            _licensingInformationVerifier = licensingInformationVerifier;
        }

        #region ICrackPrevention Members

        /// <summary>
        /// Set through the property, not the constructor, so the owner must assign it before Run
        /// reaches the license information check.
        /// </summary>
        public ICryptoLicenseManager CryptoLicenseManager { get; set; }

        public void Run()
        {            
            // The override test is called even when ApplicationConstants.MockOn is true, because
            // it is evaluated before the branch.
            bool valueSet = TestForOverrideValue();
            if (ApplicationConstants.MockOn || valueSet)
            {
                return;
            }

            // The license information is fetched only after the skip test, so mocked or overridden
            // runs never touch CryptoLicenseManager.
            var info = CryptoLicenseManager.GetLicenseInformation();

            if (!_licensingInformationVerifier.IsValid(info))
            {
                _log.Debug(ResourceStore.GetString(167));

                _eventAggregator.GetEvent<TrackInvalidLicensingInformation>().Publish(EventHandlers.NameAndVersion);

                CleanSubSystems();

                return;
            }

            // Both arguments to the library check come from ResourceStore by index.
            if (!_licensingLibraryVerifier.IsValid(ResourceStore.GetString(305), ResourceStore.GetString(360)))
            {
                _log.Debug(ResourceStore.GetString(490));

                _eventAggregator.GetEvent<TrackInvalidLicensingLibrary>().Publish(EventHandlers.NameAndVersion);

                CleanSubSystems();

                return;
            }

            // The signature check runs only when both earlier checks passed; no return follows
            // CleanSubSystems here because Run ends anyway.
            if (!_signatureVerifier.IsValid())
            {
                _log.Debug(ResourceStore.GetString(620));

                _eventAggregator.GetEvent<TrackInvalidDigitalSignature>().Publish(EventHandlers.NameAndVersion);

                CleanSubSystems();
            }
        }

        #endregion
    }
}
