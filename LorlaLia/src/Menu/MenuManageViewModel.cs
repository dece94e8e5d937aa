/*
 * Backs the manage menu: each command asks its factory for a view model and shows the matching
 * view as a modal dialog through the base class. All six commands are executable only while the
 * environment reports that the data is not read-only. When optimisation settings change, the
 * writeable flag is announced again and the library command re-queries its can-execute state.
 */
using System;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Customers;
using LorlaLia.Domain.Library;
using LorlaLia.LabourResources;
using LorlaLia.Materials;

namespace LorlaLia.Menu
{
    public class MenuManageViewModel : ViewModelBase
    {
        private readonly HardwareMaterialsViewModelFactory _hardwareMaterialsViewModelFactory;
        private readonly LabourResourcesViewModelFactory _labourResourcesViewModelFactory;
        private readonly EdgingMaterialsViewModelFactory _edgingMaterialsViewModelFactory;
        private readonly CustomersViewModelFactory _customersViewModelFactory;
        /// <summary>
        /// Read live by IsDataDirectoryWriteable, which every command's can-execute predicate
        /// consults.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly SheetMaterialsViewModelFactory _sheetMaterialsViewModelFactory;
        private readonly LibraryManagerViewModelFactory _libraryManagerViewModelFactory;

        public MenuManageViewModel(HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory,
                               LabourResourcesViewModelFactory labourResourcesViewModelFactory,
                               EdgingMaterialsViewModelFactory edgingMaterialsViewModelFactory,
                               SheetMaterialsViewModelFactory sheetMaterialsViewModelFactory,
                               LibraryManagerViewModelFactory libraryManagerViewModelFactory,
                               CustomersViewModelFactory customersViewModelFactory,
                               ILorlaLiaEnvironment lorlaLiaEnvironment,
                               IEventAggregator eventAggregator)
        {
            _customersViewModelFactory = customersViewModelFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _hardwareMaterialsViewModelFactory = hardwareMaterialsViewModelFactory;
            _labourResourcesViewModelFactory = labourResourcesViewModelFactory;
            _edgingMaterialsViewModelFactory = edgingMaterialsViewModelFactory;
            _sheetMaterialsViewModelFactory = sheetMaterialsViewModelFactory;
            _libraryManagerViewModelFactory = libraryManagerViewModelFactory;

            // The predicates read IsDataDirectoryWriteable whenever WPF asks, so each command
            // reflects the read-only flag as it stood at its last can-execute query.
            ToolsCustomersCommand = new DelegateCommand<object>(x => ShowCustomers(), arg => IsDataDirectoryWriteable);
            ToolsEdgingMaterialsCommand = new DelegateCommand<object>(x => ShowEdgingMaterials(), arg => IsDataDirectoryWriteable);
            ToolsHardwareTypesCommand = new DelegateCommand<object>(x => ShowHardwareMaterials(), arg => IsDataDirectoryWriteable);
            ToolsSheetMaterialsCommand = new DelegateCommand<object>(x => ShowSheetMaterials(), arg => IsDataDirectoryWriteable);
            ToolsLabourResourcesCommand = new DelegateCommand<object>(x => ShowLabourResources(), arg => IsDataDirectoryWriteable);

            ToolsManageLibraryCommand = new DelegateCommand<object>(obj => ManageLibrary(), x => IsDataDirectoryWriteable);

            // The aggregator is used only for this subscription and is not stored; the handler
            // ignores the event payload.
            eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Subscribe(x => UpdateCanManageLibrary());
        }

        /// <summary>
        /// Raises a change notification for IsDataDirectoryWriteable and re-queries only
        /// ToolsManageLibraryCommand; the other five commands are not asked to re-evaluate here.
        /// </summary>
        private void UpdateCanManageLibrary()
        {
            this.OnThePropertyChanged(p => IsDataDirectoryWriteable);
            ToolsManageLibraryCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Each Show method asks its factory for a view model on every call and hands it, with the
        /// view type that decides which window appears, to the base class's ShowDialogModal.
        /// </summary>
        private void ShowSheetMaterials()
        {
            ShowDialogModal<SheetMaterialsView>(_sheetMaterialsViewModelFactory.Create());
        }

        private void ManageLibrary()
        {
            ShowDialogModal<LibraryManagerView>(_libraryManagerViewModelFactory.Create());
        }

        private void ShowHardwareMaterials()
        {
            ShowDialogModal<HardwareMaterialsView>(_hardwareMaterialsViewModelFactory.Create());
        }

        private void ShowLabourResources()
        {
            ShowDialogModal<LabourResourcesView>(_labourResourcesViewModelFactory.Create());
        }

        private void ShowEdgingMaterials()
        {
            ShowDialogModal<EdgingMaterialsView>(_edgingMaterialsViewModelFactory.Create());
        }

        private void ShowCustomers()
        {
            ShowDialogModal<CustomersView>(_customersViewModelFactory.Create());
        }

        public DelegateCommand<object> ToolsEdgingMaterialsCommand { get; private set; }
        public DelegateCommand<object> ToolsCustomersCommand { get; private set; }
        public DelegateCommand<object> ToolsSheetMaterialsCommand { get; private set; }
        public DelegateCommand<object> ToolsHardwareTypesCommand { get; private set; }
        public DelegateCommand<object> ToolsLabourResourcesCommand { get; private set; }
        public DelegateCommand<object> ToolsManageLibraryCommand { get; private set; }

        /// <summary>
        /// Derived on each read by negating IsDataReadOnly, so a read-only data location makes
        /// every manage command's predicate return false.
        /// </summary>
        public bool IsDataDirectoryWriteable => !_lorlaLiaEnvironment.IsDataReadOnly;
    }
}
