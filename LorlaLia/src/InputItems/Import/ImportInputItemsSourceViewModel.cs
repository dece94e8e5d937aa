/*
 * View model for the import picker window: it lists the available import actions, tracks the
 * selected one, and runs it on OK or closes on Cancel. The list always holds exactly the one
 * action passed in, and that action is also preselected, so OK is enabled as soon as the window
 * opens.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.Import
{
    public class ImportInputItemsSourceViewModel : ViewModelBase
    {
        private readonly List<IInputItemsImportAction> _importActions;
        private IInputItemsImportAction _selectedAction;

        public ImportInputItemsSourceViewModel(IInputItemsImportAction importAction)
        {
            _importActions = new List<IInputItemsImportAction> { importAction };

            CancelCommand = new DelegateCommand<object>(Cancel);
            RunActionCommand = new DelegateCommand<object>(RunAction, CanRunActionCommand);

            // Must come after RunActionCommand is created, because the setter calls
            // RaiseCanExecuteChanged on it.
            SelectedAction = importAction;
        }

        private bool CanRunActionCommand(object arg)
        {
            if (SelectedAction == null)
            {
                return false;
            }

            return true;
        }

        public DelegateCommand<object> CancelCommand { get; set; }
        public DelegateCommand<object> RunActionCommand { get; set; }

        public IEnumerable<IInputItemsImportAction> AvailableActions
        {
            get { return _importActions; }
        }

        public IInputItemsImportAction SelectedAction
        {
            get { return _selectedAction; }
            set
            {
                // An unchanged value skips the CanExecute re-query. A new value, including null,
                // refreshes the OK button's enabled state.
                if (_selectedAction == value)
                {
                    return;
                }

                _selectedAction = value;
                RunActionCommand.RaiseCanExecuteChanged();
            }
        }

        private void RunActionInternal()
        {
            SelectedAction.Execute();
            // Execute runs to completion before CloseWindow is set, so the window stays open
            // during the import.
            CloseWindow = true;
        }

        private void CancelInternal()
        {
            CloseWindow = true;
        }

        private void Cancel(object obj) =>CancelInternal();
        private void RunAction(object obj) =>RunActionInternal();

    }
}
