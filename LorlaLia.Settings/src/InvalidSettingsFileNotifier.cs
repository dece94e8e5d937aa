/*
 * Shows the user an error dialog saying the settings file is invalid. The dialog is built from
 * localized resource strings: the invalid-file message and a contact-support line joined by two
 * spaces, under an invalid-settings title.
 */
using LorlaLia.Languages.Properties;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.Settings
{
    public class InvalidSettingsFileNotifier
    {
        private readonly INotificationDialog _notificationDialog;

        public InvalidSettingsFileNotifier(INotificationDialog notificationDialog)
        {
            _notificationDialog = notificationDialog;
        }

        public void NotifyUserThatSettingsFileIsInvalid()
        {
            _notificationDialog.ShowError(string.Format("{0}  {1}", Resources.InvalidSettingsFileMessage,Resources.ContactSupportShouldIssuePersist),Resources.InvalidSettingsFile);
        }
    }
}
