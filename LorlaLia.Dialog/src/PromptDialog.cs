/*
 * Asks yes/no/cancel, yes/no and OK questions with standard message boxes and runs the caller's
 * action for the chosen answer after the box closes.
 */
namespace LorlaLia.Dialog
{
    using System;
    using System.Windows;
    using System.Windows.Threading;
    using Interfaces;

    public class PromptDialog : IPromptDialog, Infrastrucutre.Xaml.Interfaces.IPromptDialog
    {
        public void PromptYesNoCancel(string question, string title, Action yesAction, Action noAction)
        {
            // Cancel is mapped to an empty action, so cancelling does nothing.
            PromptYesNoCancel(question, title, yesAction, noAction, () => { } );
        }

        public void PromptYesNoCancel(string question, string title, Action yesAction, Action noAction, Action cancelAction)
        {
            var result = MessageBox.Show(question, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            // MessageBox returns a single result, so at most one of these three actions runs, and
            // closing the box counts as Cancel.
            if (result == MessageBoxResult.Cancel)
                cancelAction();
            if (result == MessageBoxResult.Yes)
                yesAction();
            if (result == MessageBoxResult.No)
                noAction();
        }

        public void PromptYesNo(string question, string title, Action yesAction, Action noAction)
        {
            var result = MessageBox.Show(question, title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
                yesAction();
            if (result == MessageBoxResult.No)
                noAction();
        }

        public void PromptOk(string question, string title, Action yesAction)
        {
            // A box owned by MainWindow has to be created on the UI thread, so calls from other
            // threads are marshalled through the dispatcher.
            var dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess()) 
            {
                MessageBox.Show(Application.Current.MainWindow, question, title, MessageBoxButton.OK, MessageBoxImage.Question);
            }
            else 
            { 
                // Invoke blocks until the box is dismissed, so on either path yesAction runs only
                // after the user clicks OK, whichever thread called.
                dispatcher.Invoke(DispatcherPriority.Normal, 
                                   (Action) (() => MessageBox.Show(Application.Current.MainWindow, 
                                                                    question, 
                                                                    title, 
                                                                    MessageBoxButton.OK, 
                                                                    MessageBoxImage.Question)));
            }
            yesAction();
        }

        public void PromptYesNo(string question, string title, Action yesAction)
        {
            // No is mapped to an empty action.
            PromptYesNo(question, title, yesAction, () => { } );
        }
    }
}
