/*
 * Backs the About dialog with commands that close the window or hand a web address to the
 * operating system, and it exposes the product version as a string. Every can-execute function
 * returns true, so all three commands are always enabled.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows.Forms;


namespace LorlaLia.Forms.ViewModels
{
    public class AboutViewModel : ViewModelBase
    {
        #region Private Members


        #endregion


        #region Public Properties


        #region Commands

        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object>OpenLorlaLiaUriCommand { get; private set; } 
        public DelegateCommand<object>OpenFenbeRexUriCommand { get; private set; }
          

        #endregion

        #endregion


        #region Commands Methods

        private void CancelExecuteMethod(object obj)
        {              
            // Closing is signalled only through the inherited CloseWindow flag; nothing here
            // closes a window directly.
            CloseWindow = true; 
        }

        private bool CancelCanExecuteFunction(object parameter)
        {
            return true;
        }


        private bool OpenLorlaLiaUriCanExecuteFunction(object parameter)
        {
            return true; 
        }
          

        private bool OpenFenbeRexUriCanExecuteFunction(object parameter)
        {
            return true;
        }


        private void OpenFenbeRexUriExecuteMethod(object obj)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("http://www.cutting-vendor.example/wp-");
            // Under the .NET Framework, UseShellExecute defaults to true, so the shell opens the
            // URL in the default browser; a launch failure throws from Process.Start.
            Process.Start(startInfo);
        }

   
        private void OpenLorlaLiaUriExecuteMethod(object obj)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("http://www.cutting-vendor.example/");
            Process.Start(startInfo);
           
        }

        #endregion

        public string ProductVersion

        {
            get {

                // Application resolves to the Windows Forms class, whose ProductVersion is read
                // from the entry assembly's version information.
                return (Application.ProductVersion.ToString());

            }
        }

    }
}
