/*
 * Shows error, warning, information and copyable messages. NotificationDialog wraps
 * NotificationDialogWithoutLogging, writes some messages to the injected log first and then
 * delegates every call to the inner dialog. The inner class shows standard message boxes or a
 * custom message window and returns nothing to the caller.
 */
namespace LorlaLia.Dialog
{
    using System.Windows;
    using Interfaces;
    using log4net;
    using Languages.Properties;

    public class NotificationDialog : INotificationDialog, Infrastrucutre.Xaml.Interfaces.INotificationDialog
    {
        private readonly ILog log;
        private readonly NotificationDialogWithoutLogging notificationDialog;

        public NotificationDialog(ILog log, NotificationDialogWithoutLogging notificationDialogWithoutLogging)
        {
            this.log = log;
            notificationDialog = notificationDialogWithoutLogging;
        }

        /// <summary>
        /// Errors with an explicit title are logged at Error level before they are shown. The
        /// single-argument overload below goes straight to the inner dialog without logging.
        /// </summary>
        public void ShowError(string message, string title)
        {
            log.Error(message);
            notificationDialog.ShowError(message, title);
        }

        public void ShowError(string message)
        {
            notificationDialog.ShowError(message);
        }

        /// <summary>
        /// Passes a fixed application title and calls the inner dialog directly, so this overload
        /// is not logged, unlike the two-argument one, which logs at Debug.
        /// </summary>
        public void ShowInformation(string message)
        {
            notificationDialog.ShowInformation(message, "Maximum Cut");
        }

        public void ShowInformation(string message, string title)
        {
            log.Debug(message);
            notificationDialog.ShowInformation(message, title);
        }

        /// <summary>
        /// Warnings are logged at Debug level, not Warn.
        /// </summary>
        public void ShowWarning(string message, string title)
        {
            log.Debug(message);
            notificationDialog.ShowWarning(message, title);
        }

        public void ShowWarning(string message)
        {
            notificationDialog.ShowWarning(message, "Maximum Cut");
        }

        /// <summary>
        /// Copyable messages are never logged.
        /// </summary>
        public void ShowCopyableMessage(string message, string title)
        {
            notificationDialog.ShowCopyableMessage(message, title);
        }

        public void ShowCopyableMessage(string message)
        {
            notificationDialog.ShowCopyableMessage(message, "");
        }
    }

    public class NotificationDialogWithoutLogging : INotificationDialog
    {
        public void ShowError(string message, string title)
        {
            // MessageBoxImage.Hand is the error icon. DefaultDesktopOnly shows the box without an
            // owner window, and the returned result is discarded because OK is the only button.
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
        }

        public void ShowError(string message)
        {
            // Uses the localised Error resource as the title.
            ShowError(message, Resources.Error);
        }

        public void ShowInformation(string message)
        {
            ShowInformation(message, "Maximum Cut");
        }

        public void ShowInformation(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
        }

        public void ShowWarning(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);

        }

        public void ShowWarning(string message)
        {
            ShowWarning(message, "Maximum Cut");
        }

        public void ShowCopyableMessage(string message, string title)
        {
            // A new MessageDialog window is bound to a new view model that holds the text and
            // title, then shown with ShowDialogModal.
            var messageDialog = new MessageDialog();
            var messageDialogViewModel = new MessageDialogViewModel(message, title);
            messageDialog.DataContext = messageDialogViewModel;
            messageDialog.ShowDialogModal();
        }

        public void ShowCopyableMessage(string message)
        {
            ShowCopyableMessage(message, "");
        }
    }
}
