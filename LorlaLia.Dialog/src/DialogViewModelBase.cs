/*
 * Base view model for dialogs that records whether the user confirmed or cancelled and then raises
 * the inherited CloseWindow flag.
 */
namespace LorlaLia.Dialog
{
    using InfraStructure.Xaml;

    public abstract class DialogViewModelBase : ViewModelBase
    {
        private bool dialogResult;

        protected DialogViewModelBase()
        {
            DialogResult = false;
        }

        protected void DialogCancel()
        {
            DialogResult = false;
            DialogClose();
        }

        /// <summary>
        /// The result is stored and announced before CloseWindow is set, so it is already final
        /// when closing is signalled. It starts as false, so a dialog closed any other way reads as
        /// not confirmed.
        /// </summary>
        protected void DialogOk()
        {
            DialogResult = true;
            DialogClose();
        }

        private void DialogClose()
        {
            CloseWindow = true;
        }

        public bool DialogResult
        {
            get
            {
                return dialogResult;
            }
            private set
            {
                dialogResult = value;
                OnPropertyChanged(nameof(DialogResult));
            }
        }
    }
}
