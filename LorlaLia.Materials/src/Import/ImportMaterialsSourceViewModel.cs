/*
 * Lets the user pick one of three CSV import actions, for hardware, sheet or edging materials, and
 * run it from a window, with the sheet import preselected. RunActionCommand is enabled only while
 * an action is selected. Both running and cancelling set CloseWindow to ask the window to close.
 */
using System.Collections.Generic;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Materials.Import
{
    public class ImportMaterialsSourceViewModel : ViewModelBase
    {
        private readonly List<Materials.Interfaces.IMaterialsImportAction> _availableActions; 
        private LorlaLia.Materials.Interfaces.IMaterialsImportAction _selectedAction;

        public ImportMaterialsSourceViewModel(MaterialsImportHardwareCsvAction importHardwareCsvAction, 
            MaterialsImportSheetCsvAction importSheetCsvAction,
            MaterialsImportEdgingCsvAction importEdgingCsvAction)
        {
            _availableActions = new List<Materials.Interfaces.IMaterialsImportAction>
                {
                    importHardwareCsvAction,
                    importSheetCsvAction,
                    importEdgingCsvAction
                };

            // Both commands must exist before SelectedAction is set below, because its setter
            // calls RaiseCanExecuteChanged on RunActionCommand.
            CancelCommand = new DelegateCommand<object>(a => CancelParameters());
            RunActionCommand = new DelegateCommand<object>(a => RunAction(), a => GetCanDoAction());

            SelectedAction = importSheetCsvAction;
        }

        private bool GetCanDoAction()
        {
            if (SelectedAction == null) return false;

            return true;
        }

        public DelegateCommand<object> CancelCommand { get; set; }
        public DelegateCommand<object> RunActionCommand { get; set; }

        public IEnumerable<Materials.Interfaces.IMaterialsImportAction> AvailableActions
        {
            get { return _availableActions; }
        }

        public LorlaLia.Materials.Interfaces.IMaterialsImportAction SelectedAction
        {
            get { return _selectedAction;  }
            set
            {
                // Reselecting the same action does nothing; a different value re-queries whether
                // the run command is enabled, so clearing the selection disables it.
                if (_selectedAction == value) return;
                _selectedAction = value;
                RunActionCommand.RaiseCanExecuteChanged();
            }
        }

        private void RunAction()
        {
            SelectedAction.Execute();
            // The window closes only after Execute returns, including when the action itself
            // stopped early, such as on a cancelled dialog.
            CloseWindow = true;
        }

        void CancelParameters()
        {
            CloseWindow = true;
        }
    }
}
