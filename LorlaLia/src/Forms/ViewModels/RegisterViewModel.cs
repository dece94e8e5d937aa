// ReSharper disable RedundantUsingDirective
using LorlaLia.Properties;
// ReSharper restore RedundantUsingDirective
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Diagnostics;
using System;
using System.Windows;
using LorlaLiaSecurity;

namespace LorlaLia.Forms.ViewModels
{
    /// <summary>
    /// Backs the licence registration dialog. It shows the machine code, holds a licence code that
    /// is typed or pasted, validates and registers that code through the Security instance, and
    /// opens help pages in the browser.
    /// </summary>
    public class RegisterViewModel : ViewModelBase
    {
        #region Commands

        /// <summary>
        /// Gets the register command.
        /// </summary>
        /// <value>The register command.</value>
        public DelegateCommand<object> RegisterCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the paste command.
        /// </summary>
        /// <value>The paste command.</value>
        public DelegateCommand<object> PasteCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the view registration page command.
        /// </summary>
        /// <value>The view registration page command.</value>
        public DelegateCommand<object> ViewRegistrationPageCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the view registration video command.
        /// </summary>
        /// <value>The view registration video command.</value>
        public DelegateCommand<object> ViewRegistrationVideoCommand
        {
            get;
            private set;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the machine code.
        /// </summary>
        /// <value>The machine code.</value>
        public string MachineCode 
        {
            // Read fresh from the Security instance on every get, with no change notification, so
            // the view sees whatever that instance reports at bind time.
            get 
            {
                return Security.GetInstance().MachineCode;
            }
        }

        /// <summary>
        /// Holds the raw code exactly as typed or pasted; trimming happens only when registering.
        /// </summary>
        private string mLicenseCode;

        /// <summary>
        /// Gets or sets the license code.
        /// </summary>
        /// <value>The license code.</value>
        public string LicenseCode 
        {
            get
            {
                return mLicenseCode;
            }
            set
            {
                // Raises PropertyChanged only on a real change, so re-pasting the same text
                // triggers no binding update.
                if (mLicenseCode != value)
                {
                    mLicenseCode = value;
                    OnPropertyChanged("LicenseCode");
                }
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// These CanExecute handlers always return true, so every button on the dialog stays
        /// enabled.
        /// </summary>
        private bool RegisterCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool PasteCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool ViewRegistrationPageCommandCanExecute(object parameter)
        {
            return true;
        }

        private bool ViewRegistrationVideoCommandCanExecute(object parameter)
        {
            return true;
        }

        private void RegisterCommandExecuted(object args)
        {
            // The code is trimmed before validation and trimmed again for registration, so stray
            // spaces or a pasted newline do not cause a rejection; registration happens only after
            // validation passes.
            if (Security.GetInstance().ValididateLicenseCode(LicenseCode.Trim()))
            {
                Security.GetInstance().RegisterLicense(LicenseCode.Trim());
                // Setting CloseWindow closes the dialog only after a successful registration.
                CloseWindow = true;
            }
            else
            {
                // An invalid code shows the localized message and leaves the dialog open with the
                // code intact so it can be corrected.
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.InvalidRegistration);
            }
        }

        /// <summary>
        /// Copies clipboard text into LicenseCode. Any clipboard failure is swallowed and leaves
        /// the current code unchanged.
        /// </summary>
        private void PasteCommandExecuted(object args)
        {
            string dataObjectAsString = "";
            try
            {
                IDataObject iData = Clipboard.GetDataObject();
                // Only a text format is accepted, so images or files on the clipboard are ignored.
                if (iData.GetDataPresent(DataFormats.Text))
                {
                    dataObjectAsString = (string)iData.GetData(typeof(string));
                }
            }
            catch
            {
            }

            // An empty result, whether from no text or from a swallowed exception, keeps the
            // existing code rather than clearing it.
            if (dataObjectAsString != "")
            {
                LicenseCode = dataObjectAsString;
            }
        }

        private void ViewRegistrationPageCommandExecuted(object args)
        {
            // Opens the registration page through Process.Start with the absolute URI, which in
            // .NET Framework goes to the shell and launches the default browser.
            var uri = new Uri("http://www.registration.example/pages/register.aspx"); // sets destination address
            var myProcess = Process.Start(new ProcessStartInfo(uri.AbsoluteUri)); // opens Browser
        }

        private void ViewRegistrationVideoCommandExecuted(object args)
        {
            // Opening the video is handed entirely to the Security instance.
            Security.GetInstance().ShowRegistrationWebsite();
        }

        #endregion
    }
}
