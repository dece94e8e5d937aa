/*
 * Dialog view model for entering a report tag. Select closes the dialog with OK and is enabled
 * only when the tag contains non-whitespace text. Cancel is always enabled.
 */
using LorlaLia.Dialog;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Report
{
    public class ReportTagInputViewModel : DialogViewModelBase
    {
        private string _reportTag;
        public ReportTagInputViewModel()
        {
            SelectCommand = new DelegateCommand<object>(_ => DialogOk(), o => CanSelect(o));
            CancelCommand = new DelegateCommand<object>(_ => DialogCancel(), o => CheckCancel(o));
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        public string ReportTag
        {
            get { return _reportTag; }
            set
            {
                if (value != _reportTag)
                {
                    _reportTag = value;
                    OnPropertyChanged("ReportTag");
                    // Changing the tag re-queries Select's can-execute, so the button enables or
                    // disables as the user types.
                    SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private bool CanSelect(object commandParameter)
        {
            // Null, empty and whitespace-only tags all disable Select.
            if (string.IsNullOrWhiteSpace(ReportTag))
            {
                return false;
            }
            
            return true;
        }

        private bool CheckCancel(object commandParameter)
        {
            return true;
        }
    }
}
