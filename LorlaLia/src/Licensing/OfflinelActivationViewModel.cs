/*
 * Backs the offline licence activation dialog. Its three commands cancel the dialog, save the
 * activation details given at construction to a text file the user picks, or load a chosen text
 * file as the activation code and activate with it. Activation goes through the licence manager.
 * The resulting activation status decides whether the dialog shows the status text and closes with
 * OK, or stays open with an invalid-file message. UserName and LicenseNumber store their value and
 * raise change notifications; nothing here reads them.
 */
using System.IO;
using System.Windows.Forms;
using JetBrains.Annotations;
using LorlaLia.Dialog;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Dialog.Interfaces;
using Microsoft.Practices.Prism.Commands;
using LogicNP.CryptoLicensing;
using LorlaLia.Languages.Properties;


namespace LorlaLia.Licensing
{
    public class OfflinelActivationViewModel : DialogViewModelBase
    {
        private readonly ICryptoLicenseManager _cryptoLicenseManager;
        private readonly INotificationDialog _notificationDialog;
        private string _userName;
        private string _licenseNumber;
        private string _activationCode;
        /// <summary>
        /// Text written unchanged into the generated activation file; set once in the constructor.
        /// </summary>
        private readonly string _activationDetails;
        [UsedImplicitly]
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> GenerateOfflineActivationFileCommand { get; private set; }
        public DelegateCommand<object> LoadOfflineActivationFileCommand { get; private set; }

        public OfflinelActivationViewModel(ICryptoLicenseManager cryptoLicenseManager,
            INotificationDialog notificationDialog, string activationDetails)
        {
            this._cryptoLicenseManager = cryptoLicenseManager;
            this._notificationDialog = notificationDialog;
            this._activationDetails = activationDetails;

            this.CancelCommand = new DelegateCommand<object>(param => this.ExecuteCancelAction());
        GenerateOfflineActivationFileCommand = new DelegateCommand<object>(p => this.ExecuteGenerateOfflineActivationFileCommand());
            LoadOfflineActivationFileCommand = new DelegateCommand<object>(p => this.ExecuteLoadOfflineActivationFileCommand());
        }
        private void ExecuteGenerateOfflineActivationFileCommand()
        {
            // Path.GetFileName leaves the preset name unchanged because the literal has no
            // directory part.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Activation files (.txt)|*.txt",
                DefaultExt = ".txt",
                FileName = Path.GetFileName("MCT Activation File.txt"),

            };

            // Cancelling writes nothing. File.WriteAllText replaces any existing file at the
            // chosen path.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                File.WriteAllText(saveFileDialog.FileName, this._activationDetails);
            }
        }
        private void ExecuteLoadOfflineActivationFileCommand()
        {
            
            // CheckFileExists makes the dialog refuse paths that don't exist, and Multiselect off
            // keeps FileName to a single path for ReadAllText.
            var openFileDialog = new OpenFileDialog
			{
				Filter = "Activation files (.txt)|*.txt",
				DefaultExt = ".txt",
				Multiselect = false,
				CheckFileExists = true,
				FileName = Path.GetFileName("MCT Activation File.txt")
			};
            

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The whole file text, including any trailing newline, becomes the activation
                // code. Setting it through the property raises the change notification so bound
                // views update before activation runs.
                this.ActivationCode = File.ReadAllText(openFileDialog.FileName);
                this.ExecuteActivateAction();
            }
        }

        private void ExecuteCancelAction()
        {
            base.DialogCancel();
        }

        /// <summary>
        /// IsActivationCodeSet returns true when the code is missing, after it has already shown
        /// the load-file prompt, so activation stops here. With a code present the manager
        /// activates and the resulting status is then checked.
        /// </summary>
        private void ExecuteActivateAction()
        {
            if (this.IsActivationCodeSet())
            {
                return;
            }
            this._cryptoLicenseManager.Activate(this.ActivationCode);

            this.IsLicensecActivated();
        }

        /// <summary>
        /// Only LicenseStatus.Valid closes the dialog with OK, after showing the status text. Every
        /// other status falls through to the invalid response message and leaves the dialog open.
        /// </summary>
        private void IsLicensecActivated()
        {
            var licenseInformation = this._cryptoLicenseManager.GetLicenseInformation();

            switch (licenseInformation.ActivationStatus)
            {
                case LicenseStatus.Valid:
                    this._notificationDialog.ShowInformation(this.GenerateActivationMessage());

                    base.DialogOk();
                    return;
            }
            this._notificationDialog.ShowInformation(Resources.InvalidResponseFile);
        }

        /// <summary>
        /// Example: an empty activation file gives an empty ActivationCode, so this shows the load
        /// prompt and returns true.
        /// </summary>
        private bool IsActivationCodeSet()
        {
            if (string.IsNullOrEmpty(this.ActivationCode))
            {
                this._notificationDialog.ShowInformation(Resources.LoadResponseFile);
                return true ; 
            }
            return false;
        }

        /// <summary>
        /// Fetches the licence information again rather than reusing the caller's copy, and returns
        /// its status text for display.
        /// </summary>
        private string GenerateActivationMessage()
        {
            var licenseInformation = this._cryptoLicenseManager.GetLicenseInformation();
            return licenseInformation.StatusInformation;
        }

        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
                base.OnPropertyChanged("UserName");
            }
        }

        public string LicenseNumber
        {
            get
            {
                return this._licenseNumber;
            }
            set
            {
                this._licenseNumber = value;
                base.OnPropertyChanged("LicenseNumber");
            }
        }

        public string ActivationCode
        {
            get
            {
                return this._activationCode;
            }
            set
            {
                this._activationCode = value;
                base.OnPropertyChanged("ActivationCode");
            }
        }

    }
}
