/*
 * Declares one-way notifications by severity (error, information, warning) plus copyable messages.
 * Each has an overload with and without a title, and every method returns void, so no answer
 * reaches the caller.
 */
namespace LorlaLia.Dialog.Interfaces
{
    public interface INotificationDialog
    {
        void ShowError(string message, string title);
        void ShowError(string message);
        void ShowInformation(string message);
        void ShowInformation(string message, string title);
        void ShowWarning(string message, string title);
        void ShowWarning(string message);
        void ShowCopyableMessage(string message);
        void ShowCopyableMessage(string message, string title);
    }
}
