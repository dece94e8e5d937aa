/*
 * Backs the action chooser. It holds both item sets and exposes the offered actions and the
 * current choice. On the run command it hands both sets to the chosen action, then asks the window
 * to close; cancel only asks for the close.
 */
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using System.Linq;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class MassChangesSelectionViewModel : ViewModelBase
    {
        private readonly IEnumerable<IJobInputItem> _allItems;
        private readonly IEnumerable<IJobInputItem> _selectedItems;
        private IMassChangeAction _selectedMassChangeAction;

        public MassChangesSelectionViewModel(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems, IEnumerable<IMassChangeAction> massChangeActions)
        {
            _allItems = allItems;
            _selectedItems = selectedItems;
            AvailableActions = massChangeActions;

            CancelCommand = new DelegateCommand<object>(OnCancelCommand);
            // The can-execute test always returns true, so the run command stays enabled whatever
            // is selected.
            RunActionCommand = new DelegateCommand<object>(OnRunActionCommand, (p) => true);

            // Preselects the first action; with an empty action list FirstOrDefault gives null.
            SelectedMassChangeActions = massChangeActions.FirstOrDefault();
        }
        
        public DelegateCommand<object> CancelCommand { get; set; }

        public DelegateCommand<object> RunActionCommand { get; set; }

        public IEnumerable<IMassChangeAction> AvailableActions { get; private set; }

        public IMassChangeAction SelectedMassChangeActions
        {
            get
            {
                return _selectedMassChangeAction;
            }
            set
            {
                // Skipping an unchanged value avoids raising CanExecuteChanged when the same
                // action is picked again.
                if ( _selectedMassChangeAction == value )
                {
                    return;
                }

                _selectedMassChangeAction = value;

                RunActionCommand.RaiseCanExecuteChanged();
            }
        }

        private void ActionCarriedOut()
        {
            // The action runs before CloseWindow is set, so this window is still open while the
            // action shows its own dialogs, and the dialog factories look for it there.
            SelectedMassChangeActions.Execute(_allItems, _selectedItems);
            base.CloseWindow = true;
        }

        private void CancelledAction()
        {
            base.CloseWindow = true;
        }

        #region Command methods

        private void OnCancelCommand(object e)
        {
            CancelledAction();
        }

        private void OnRunActionCommand( object commandParameter )
        {
            ActionCarriedOut();
        }

        #endregion Command methods
    }
}
