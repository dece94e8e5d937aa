namespace LorlaLia.Dialog
{
    using System;
    using System.IO;
    using Interfaces;
    using Languages.Properties;

    public class ZipOpenDialogFactory : IZipOpenDialogFactory
    {
        private readonly IOpenDialogFactory openDialogFactory;
        private readonly INotificationDialog notificationDialog;

        public ZipOpenDialogFactory(IOpenDialogFactory openDialogFactory, INotificationDialog notificationDialog)
        {
            this.openDialogFactory = openDialogFactory;
            this.notificationDialog = notificationDialog;
        }

        public IOpenFileDialog CreateOpen(string initialDirectory, string fileName)
        {
            return openDialogFactory.CreateOpen(Resources.ZipFile + @"|*.zip|" + Resources.AllFiles + @"|*.*", "zip", initialDirectory, fileName, false);
        }

        /// <summary>
        /// True when the user picked a file that exists and it was handed to the open action.
        /// </summary>
        public bool OpenZip(string initialDirectory, string fileName, Action<string> openAction)
        {
            var dialog = CreateOpen(initialDirectory, fileName);
            if (dialog.ShowDialog() != LorlaLiaDialogResult.OK)
                return false;

            if (!File.Exists(dialog.FileName))
            {
                notificationDialog.ShowError(string.Format(Resources.FileNotFound, dialog.FileName));
                return false;
            }
            openAction(dialog.FileName);
            return true;
        }
    }
}
