using System.Collections.Generic;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials.Export
{
    /// <summary>
    /// The export counterpart of ImportMaterialsSourceViewModel: picks one of the three CSV
    /// exports, the sheet one preselected, and runs it; running and cancelling both close the window.
    /// </summary>
    public class ExportMaterialsSourceViewModel : ViewModelBase
    {
        private readonly List<IMaterialsExportAction> _availableActions;
        private IMaterialsExportAction _selectedAction;

        public ExportMaterialsSourceViewModel(MaterialsExportHardwareCsvAction exportHardwareCsvAction,
            MaterialsExportSheetCsvAction exportSheetCsvAction, MaterialsExportEdgingCsvAction exportEdgingCsvAction)
        {
            _availableActions = new List<IMaterialsExportAction> { exportHardwareCsvAction, exportSheetCsvAction, exportEdgingCsvAction };

            CancelCommand = new DelegateCommand<object>(a => CloseWindow = true);
            RunActionCommand = new DelegateCommand<object>(a => RunAction(), a => SelectedAction != null);

            SelectedAction = exportSheetCsvAction;
        }

        public DelegateCommand<object> CancelCommand { get; set; }
        public DelegateCommand<object> RunActionCommand { get; set; }

        public IEnumerable<IMaterialsExportAction> AvailableActions
        {
            get { return _availableActions; }
        }

        public IMaterialsExportAction SelectedAction
        {
            get { return _selectedAction; }
            set
            {
                if (_selectedAction == value) return;
                _selectedAction = value;
                RunActionCommand.RaiseCanExecuteChanged();
            }
        }

        private void RunAction()
        {
            SelectedAction.Execute();
            CloseWindow = true;
        }
    }
}
