/*
 * Wraps a CryptoLicense object to activate, refresh, cache and deactivate the application's
 * license. The constructor takes the CryptoLicense from the assembly loader and sets its licensing
 * site, then sets up logging and the machine code and loads any saved key. Activation loads the
 * given code, reloads the license, records its status and refreshes the cached
 * ILicenseInformation. It then either logs the library's failure message or publishes the cached
 * information through the event aggregator. Readers get license information through a time-limited
 * cache whose timestamp can be reset to force a reload.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Linq;
using LogicNP.CryptoLicensing;
using log4net;
using Newtonsoft.Json;
using LorlaLia.Infrastructure.Implementations;
using LorlaLia.Licensing.Interfaces.LorlaLiaShared;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using LorlaLia.Core.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed partial class CryptoLicenseManager : ICryptoLicenseManager
    {
        /// <summary>
        /// Time of the last cache fill; GetCachedLicenseInformation compares it with DateTime.Now
        /// to decide whether to reload.
        /// </summary>
        private DateTime _lastLicenseInformationCacheTime;
        private readonly CryptoLicense _cryptoLicense;
        private ILicenseInformation _cachedLicenseInformation;
        private readonly ILog _log;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISettingsMiscWrapper _settingsMisc;
        private readonly ILorlaLiaHttpClient _client;
        private readonly int _maxNumberOfMachineActivations;
        /// <summary>
        /// Status recorded by UpdateLastLicenseStatus; GetMaxLicenseActivationsReached reports the
        /// activation limit only when this is a trial or valid license.
        /// </summary>
        private LicenseStatus _lastLicenseStatus;
        private static int _sharedState;

        public CryptoLicenseManager(IActivationSite activationSite,
                                    ILog log,
                                    ICrackPrevention crackPrevention,
                                    IAssemblyLoader assemblyLoader,
                                    IEventAggregator eventAggregator,
                                    ISettingsMiscWrapper settingsMisc,
                                    ILorlaLiaHttpClient client,
                                    int maxNumberOfMachineActivations = 0)
        {
            _cryptoLicense = assemblyLoader.cryptoLicense;
            _log = log;
            _eventAggregator = eventAggregator;
            _settingsMisc = settingsMisc;
            _client = client;
            _maxNumberOfMachineActivations = maxNumberOfMachineActivations;
            // The site is set before the setup and load calls below, which work on this same
            // CryptoLicense instance.
            _cryptoLicense.LicensingSite = ActivationSite.GetSiteName(activationSite);
            SetupLogAndMachineCodeInCryptoLicense(crackPrevention);
            LoadSavedLicenseKeyInfo(crackPrevention);
        }
        private string m_licenseKey = "";
        public void ActivateWithLicenseServer(string licenseCode)
        {
            _log.Warn($"ActivateWithLicenseServer with license key {MaskLicenseCode(licenseCode)}");

            LoadSavedLicenseKeyInfo(licenseCode);

            LoadLicenseFromCryptoLicense();

            UpdateLastLicenseStatus();

            _log.Warn($"CryptoLicensing library License status {_lastLicenseStatus}");

            UpdateCachedLicenseInformation();

            // An empty m_licenseKey after the reload counts as a failed activation, so the failure
            // message is logged and no TrackLicenseActivation event is published.
            if (string.IsNullOrEmpty(m_licenseKey))
            {
                var message = _cryptoLicense.GetActivationFailureMessage();
                _log.Warn($"Activation failure {message}");
            }
            else
            {
                _eventAggregator.GetEvent<TrackLicenseActivation>().Publish(_cachedLicenseInformation);
            }
        }

        public ILicenseInformation GetCachedLicenseInformation(bool forceRefreshCache = false)
        {
            // Example: with a 60-second cooldown, a cache filled 90 seconds ago gives 90 > 60 and
            // reloads. At exactly 60 seconds the cached value is returned, because the test is
            // strictly greater.
            var cacheTimeSpan = DateTime.Now - _lastLicenseInformationCacheTime;

            if (forceRefreshCache || cacheTimeSpan.TotalSeconds > Constants.LicenseInformationCacheCooldownInSeconds)
            {
                return ReloadLicenseInformation();
            }

            return GetPreviouslyCachedLicenseInformation();
        }

        public void InvalidateCachedLicenseInformation()
        {
            // MinValue makes the next elapsed time very large, so the next
            // GetCachedLicenseInformation call reloads even without forceRefreshCache.
            _lastLicenseInformationCacheTime = DateTime.MinValue;
        }

        public ILicenseInformation GetLatestLocalLicenseInformation()
        {
            // Returns whatever was last cached, with no age check and no reload.
            return _cachedLicenseInformation;            
        }
        
        public void DeactivateLicenseLocally()
        {
            var activationData = _cryptoLicense.LicenseActivationData;
            _cryptoLicense.LicenseKey = "";
            var isDeactivated = _cryptoLicense.Deactivate();
            var isRemoved = _cryptoLicense.Remove();
        }

        /// <summary>
        /// Does the same steps as DeactivateLicenseLocally: it clears the key, deactivates, then
        /// removes the stored license.
        /// </summary>
        public void DeactivateLicenseWithLicenseServer()
        {
            var licenseKey = _cryptoLicense.LicenseKey;
            _cryptoLicense.LicenseKey = "";
            var isDeactivated = _cryptoLicense.Deactivate();
            var isRemoved = _cryptoLicense.Remove();
        }

        public async System.Threading.Tasks.Task DeactivateLicenseOnRemoteMachine(string licenseCode)
        {
            var uri = GetServerApiControllerName();

            var deviceCodeData = new LicenseActivationRequest();
            // The device id from GetServerApiControllerName and the license code are both sent
            // through EncodeValue.
            deviceCodeData.deviceId = EncodeValue(uri);
            deviceCodeData.licenseKey = EncodeValue(licenseCode);

            try
            {
                // Any exception from the request is logged at debug level and swallowed, so the
                // caller's await completes normally even when the server call fails.
                var response = await _client.DeactivateAsync(Constants.ApiDeactivateUrl, deviceCodeData);
            }
            catch (Exception ex)
            {
                _log.Debug($"Failed to deactivate license on remote server -> {ex.ToMessageAndRawException()}");
            }

            return;
        }

        public bool GetMaxLicenseActivationsReached()
        {
            LicenseStatus[] validUsage = { LicenseStatus.TRIAL_LICENSE, LicenseStatus.VALID_LICENSE };
            // Example: with TRIAL_LICENSE or VALID_LICENSE the library's
            // MaxLicenseActivationsReached flag is returned, and any other status yields false.
            var kk = validUsage.Contains(_lastLicenseStatus);

            return  kk ? _cryptoLicense.MaxLicenseActivationsReached : false;
        }

        public int GetMaxNumberOfMachineActivations()
        {
            return _cryptoLicense.MaxNumberOfMachineActivations;
        }

        public void GetLatestLicenseFromServer()
        {
            // After the update the license is reloaded from the CryptoLicense and the refresh date
            // is written to settings, whatever isSuccessful holds.
            var isSuccessful = _cryptoLicense.UpdateLicense("");

            LoadLicenseFromCryptoLicense();

            _settingsMisc.UpdateCoolDownTimer(Constants.GetLicenseRefreshedOnDateInSettings());
        }
    }
}
