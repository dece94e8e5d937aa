/*
 * Shows error, information or warning notices, each with an optional title; no method returns
 * anything to the caller.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface INotificationDialog
    {
        void ShowError(string message, string title);
        void ShowError(string message);
        void ShowInformation(string message);
        void ShowInformation(string message, string title);
        void ShowWarning(string message, string title);
        void ShowWarning(string message);
    }
}
