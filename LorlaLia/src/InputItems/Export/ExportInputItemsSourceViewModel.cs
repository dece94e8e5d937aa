/*
 * View model for the export picker window, mirroring the import one: it holds a one-item list of
 * export actions and preselects it. It runs the action on OK and closes on Cancel. Because the
 * only action is preselected, OK starts enabled.
 */
using System.Collections.Generic;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.Export
{
    public class ExportInputItemsSourceViewModel : ViewModelBase
    {
        private readonly List<IInputItemsExportAction> _exportActions;
        private IInputItemsExportAction _selectedAction;

        public ExportInputItemsSourceViewModel(IInputItemsExportAction exportAction)
        {
            _exportActions = new List<IInputItemsExportAction> { exportAction };

            CancelCommand = new DelegateCommand<object>(Cancel);
            RunActionCommand = new DelegateCommand<object>(RunAction, CanRunActionCommand);

            // Placed after the commands are created, since the setter refreshes RunActionCommand
            // and would fail on a null command.
            SelectedAction = exportAction;
        }

        /// <summary>
        /// OK is enabled only while some action is selected; clearing the list selection sets null
        /// and disables it.
        /// </summary>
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

        public IEnumerable<IInputItemsExportAction> AvailableActions
        {
            get { return _exportActions; }
        }

        public IInputItemsExportAction SelectedAction
        {
            get { return _selectedAction; }
            set
            {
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
            // The window closes only after Execute returns.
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
