/*
 * Backs a one-field tag prompt. ReportTag holds the text; Select is enabled only when that text is
 * not blank and answers true, while Cancel answers false, and both set CloseWindow. After the
 * dialog returns, the caller reads DialogResult and then ReportTag.
 */
using Microsoft.Practices.Composite.Presentation.Commands;

namespace LorlaLia.Forms.ViewModels
{
    public class ReportTagInputViewModel : ViewModelBase
    {
        private string _ReportTag;

        private DelegateCommand<object> _SelectCommand;
        private DelegateCommand<object> _CancelCommand;

        public DelegateCommand<object> SelectCommand
        {
            get { return _SelectCommand; }
            private set { _SelectCommand = value; }
        }

        public DelegateCommand<object> CancelCommand
        {
            get { return _CancelCommand; }
            private set { _CancelCommand = value; }
        }

        public string ReportTag
        {
            get { return _ReportTag; }
            set 
            {
                if (value != _ReportTag)
                {
                    _ReportTag = value;
                    OnPropertyChanged("ReportTag");
                    // Select's availability depends on the text, so its CanExecute is re-queried
                    // on every actual change.
                    SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private bool SelectCommand_CanExecute(object obj)
        {
            // Null, empty or whitespace-only text such as "  " disables Select.
            if (string.IsNullOrWhiteSpace(ReportTag))
            {
                return false;
            }

            return true;
        }

        private bool CancelCommand_CanExecute(object obj)
        {
            return true;
        }

        private void SelectCommand_Execute(object obj)
        {
            DialogResult = true;
            CloseWindow = true;
        }

        private void CancelCommand_Execute(object obj)
        {
            DialogResult = false;
            CloseWindow = true;
        }
    }
}
