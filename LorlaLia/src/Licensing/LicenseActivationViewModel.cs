/*
 * Handles the licence key entry dialog. The entered key is trimmed and passed to the licence
 * manager's Activate. The refreshed licence information then decides whether the dialog ends with
 * DialogOk. When an attempt fails, the user can be led through yes/no prompts: first a retry, then
 * an offline activation request. This happens only if the status is not Busy, the activation limit
 * has not been reached and the connectivity probe finds no connection. In every other case the
 * status text is shown as a notification. Offline activation builds a request from the licence
 * details plus the key and opens a modal child dialog.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Input;
using LogicNP.CryptoLicensing;
using JetBrains.Annotations;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Licensing.Interfaces;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Licensing
{
    public class LicenseActivationViewModel : DialogViewModelBase
    {
        private readonly ICryptoLicenseManager _cryptoLicenseManager;
        private readonly IPromptDialog _promptDialog;
        private readonly INotificationDialog _notificationDialog;
        private string _licenseCode;
        /// <summary>
        /// Snapshot taken after the latest activation attempt. IsActivated and
        /// ShowFailedActivationDialog read it, and only UpdateActivationStatusWithLicenceKey sets
        /// it, so it stays null until an attempt has run.
        /// </summary>
        private ILicenseInformation _licenseInformation;

        public LicenseActivationViewModel(ICryptoLicenseManager cryptoLicenseManager,
                                          INotificationDialog notificationDialog,
                                          IPromptDialog promptDialog)
        {
            _cryptoLicenseManager = cryptoLicenseManager;
            _promptDialog = promptDialog;
            _notificationDialog = notificationDialog;
            // Command parameters are ignored, and each command calls one private handler.
            // OfflineActivationCommand skips the online attempt entirely, and CancelCommand ends
            // the dialog through DialogCancel.
            ActivateCommand = new DelegateCommand<object>(_ => OnActivate());
            OfflineActivationCommand = new DelegateCommand<object>(_ => OnOfflineActivation());
            CancelCommand = new DelegateCommand<object>(_ => DisposeDialog());
        }

        [UsedImplicitly]
        public DelegateCommand<object> ActivateCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> OfflineActivationCommand
        {
            get;
            private set;
        }

        public DelegateCommand<object> CancelCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Bound key text. A change raises notification so the view refreshes, but whitespace is
        /// only trimmed when an activation attempt runs.
        /// </summary>
        public string LicenseCode
        {
            get { return _licenseCode; }
            set
            {
                _licenseCode = value;
                OnPropertyChanged("LicenseCode");
            }
        }

        private void DisposeDialog()
        {
            this.DialogCancel();
        }

        /// <summary>
        /// Builds the offline request by joining a fixed XML header with the user name, machine
        /// code and licence number from a fresh GetLicenseInformation call. The untrimmed
        /// LicenseCode comes last. The resulting text is handed to the offline dialog as its
        /// starting request.
        /// </summary>
        private string GetSuggestedRequest()
        {
            ILicenseInformation licenseInformation = _cryptoLicenseManager.GetLicenseInformation();

            string request = "<?xml version=\"1.0\" ?><CryptoLicensing Solution=\"{48B2EFFC-17DC-49ff-A99D-91BC26332AC2}\" "
                             + "FileVersion=\"1\" Version=\"6.9.0\"><User>" + licenseInformation.UserName + "</User>"
                             + "<ActivationRequest><MachineCode>" + licenseInformation.MachineCode +
                             "</MachineCode><FloatingLicenseMachineCode/>"
                             + "<LicenseNumber>" + licenseInformation.LicenseNumber + "</LicenseNumber><Key>"
                             + LicenseCode;

            return request;
        }

        /// <summary>
        /// A null or empty key shows a prompt and returns before the licence manager is called.
        /// Otherwise exactly one online attempt runs.
        /// </summary>
        private void OnActivate()
        {
            if (IsLicenseKeyWhiteSpaceOrNull())
            {
                return;
            }

            if (UpdateActivationStatusWithLicenceKey())
            {
                DialogOk();
            }

            // Passing true means that, when the probe finds no connection, the retry prompt comes
            // first; offline activation is reached from that prompt's No answer.
            ShowFailedActivationDialog(true);
        }

        /// <summary>
        /// Called when the user answers Yes to the retry prompt, and repeats the online attempt
        /// with the current key. Passing false sends a further failure straight to the offline
        /// offer, so the user is offered only one retry.
        /// </summary>
        private void OnRequestOfflineActivation()
        {
            if (UpdateActivationStatusWithLicenceKey())
            {
                DialogOk();
            }
            ShowFailedActivationDialog(false);
        }

        private bool UpdateActivationStatusWithLicenceKey()
        {
            // A null key becomes an empty string instead of throwing on Trim.
            string licenseKey = !string.IsNullOrEmpty(LicenseCode) ? LicenseCode.Trim() : string.Empty;

            _cryptoLicenseManager.Activate(licenseKey);
            // Re-reads the licence information so that IsActivated and the failure dialog judge
            // this attempt, not an earlier one.
            _licenseInformation = _cryptoLicenseManager.GetLicenseInformation();

            return IsActivated();
        }

        /// <summary>
        /// Guided prompts appear only when the status is not Busy, the activation limit is not
        /// reached and IsOffline is true. For example, a failure with activations left and no probe
        /// reply, with the argument true, shows the retry prompt. Any other case shows
        /// StatusInformation, titled Success when the business edition is active and Error
        /// otherwise.
        /// </summary>
        private void ShowFailedActivationDialog (bool showOfflineOptionFirst)
        {
            bool maxInsanceReached = _cryptoLicenseManager.GetMaxLicenseActivationsReached();

            if (_licenseInformation.ActivationStatus != LicenseStatus.Busy && !maxInsanceReached && IsOffline())
            {
                if (showOfflineOptionFirst)
                {
                    ShowFailedActivationRetryDialog();
                }
                else
                {
                    ShowOfflineActivationDialog();

                }
            }
            else
            {
                string dialogTitle = _licenseInformation.IsBusinessEditionActive ? Resources.Success : Resources.Error;
                string dialogMessage = _licenseInformation.StatusInformation;

                _notificationDialog.ShowInformation(dialogMessage, dialogTitle);
            }
        }

        private bool IsActivated()
        {
            bool result = _licenseInformation.ActivationStatus == LicenseStatus.Valid;
            return result;

        }


        /// <summary>
        /// Probes connectivity with a web request that uses TLS 1.2, a 5000 ms timeout and default
        /// network credentials. Any non-OK status or any exception, such as a timeout or DNS
        /// failure, counts as offline, so false means a 200 reply arrived. The ServicePointManager
        /// settings are process-wide and stay in force for later requests.
        /// </summary>
        private static bool IsOffline()
        {
            try
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var webRequest = (HttpWebRequest)WebRequest.Create("https://www.google.com");
                webRequest.Timeout = 5000;
                webRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                var webResponse = (HttpWebResponse)webRequest.GetResponse();
                return webResponse.StatusCode != HttpStatusCode.OK?true:false;

            }
            catch 
            {
                return true;
            }

        }

        /// <summary>
        /// Returns true and shows the enter-details message only for a null or empty key. A key of
        /// spaces passes this check and reaches Activate as an empty string after trimming.
        /// </summary>
        private bool IsLicenseKeyWhiteSpaceOrNull()
        {
            if (!string.IsNullOrEmpty(LicenseCode))
            {
                return false;
            }

            _notificationDialog.ShowInformation(Resources.PleaseEnterYourLicenseDetails);
            return true;
        }

        private void ShowOfflineActivationDialog()
        {
            // Only a Yes callback is passed, and it starts the offline request flow.
            _promptDialog.PromptYesNo(
                Resources.WouldYouLikeToGenerateOfflineActivationRequest,
                Resources.OfflineActivation,
                OnOfflineActivation);
        }
        private void ShowFailedActivationRetryDialog()
        {
            // Yes retries online through OnRequestOfflineActivation; No moves on to the offline
            // activation offer.
            _promptDialog.PromptYesNo(
                Resources.FailedRetryActivation,
                Resources.RetryActivation,
                OnRequestOfflineActivation,
                ShowOfflineActivationDialog);
        }

        /// <summary>
        /// Reached from the offline prompt or directly through OfflineActivationCommand, so it
        /// repeats the key check itself. Success is read from the child view model's DialogResult,
        /// not from the nullable value returned by ShowDialogModal.
        /// </summary>
        private void OnOfflineActivation()
        {
            if (IsLicenseKeyWhiteSpaceOrNull())
            {
                return;
            }

            string suggestedRequest = GetSuggestedRequest();

            var offlineActivationView = new OfflineActivationView();
            var offlineActivationViewModel = new OfflinelActivationViewModel(_cryptoLicenseManager, _notificationDialog, suggestedRequest);
            offlineActivationView.DataContext = offlineActivationViewModel;

            // First throws when no LicenseActivationView window is open, so this path requires the
            // activation window to be on screen as the owner.
            bool? result = offlineActivationView.ShowDialogModal(Application.Current.Windows.OfType<LicenseActivationView>().First());

            if(offlineActivationViewModel.DialogResult)
                DialogOk();
        }


    }
}
