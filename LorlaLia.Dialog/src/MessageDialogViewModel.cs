/*
 * Holds the text and title for the copyable message window and closes the window when OK is
 * invoked.
 */
namespace LorlaLia.Dialog
{
    using InfraStructure.Xaml;

    using Microsoft.Practices.Prism.Commands;

    public class MessageDialogViewModel : ViewModelBase
    {
        public MessageDialogViewModel(string message, string title)
        {
            Message = message;
            Title = title;
            // The command parameter is ignored, and invoking OK only sets the inherited
            // CloseWindow flag.
            OkCommand = new DelegateCommand<object>(c => DialogClose());
        }

        private void DialogClose()
        {
            CloseWindow = true;
        }

        public DelegateCommand<object> OkCommand { get; set; }
        public string Message { get; private set; }
        public string Title { get; private set; }
    }
}
