/*
 * Lets the user pick a CSV file and passes its path to a callback only after confirming the file
 * exists. CreateOpen builds a single-file open dialog through the injected factory, and OpenCsv
 * shows it, reports a missing file through the notification dialog and otherwise runs the
 * callback.
 */
namespace LorlaLia.Dialog
{
    using System;
    using System.IO;
    using Dialog.Interfaces;
    using Languages.Properties;

    public class CsvOpenDialogFactory : ICsvOpenDialogFactory
    {
        private readonly IOpenDialogFactory openDialogFactory;
        private readonly INotificationDialog notificationDialog;

        public CsvOpenDialogFactory(IOpenDialogFactory openDialogFactory, INotificationDialog notificationDialog)
        {
            this.openDialogFactory = openDialogFactory;
            this.notificationDialog = notificationDialog;
        }

        public IOpenFileDialog CreateOpen(string initialDirectory, string fileName)
        {
            // The filter lists CSV files first, then all files. Existence checking is off here, so
            // OpenCsv checks the file itself.
            return openDialogFactory.CreateOpen(Resources.CSVFile + @"|*.csv|" + Resources.AllFiles + @"|*.*", 
                                           "Csv", 
                                           initialDirectory, 
                                           fileName, 
                                           false);
        }

        public void OpenCsv(string initialDirectory, string fileName, Action<string> openAction)
        {
            var dialog = CreateOpen(initialDirectory, fileName);
            if (dialog.ShowDialog() != LorlaLiaDialogResult.OK)
                return;

            // A typed name that does not exist reaches this check. The error names the path, and
            // openAction is not called.
            if (!File.Exists(dialog.FileName))
            {
                var message = string.Format(Resources.FileNotFound, dialog.FileName);
                notificationDialog.ShowError(message);
                return;
            }
            openAction(dialog.FileName);
        }
    }
}
