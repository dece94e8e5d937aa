/*
 * Keeps a sorted, name-filtered copy of the sheet material collection for a bound list, and
 * exposes commands that add, edit, duplicate, delete, import and export materials. Each change to
 * FilterText restarts a half-second DispatcherTimer, and the timer's single tick rebuilds the
 * filtered list, so filtering runs once typing pauses. Every change path ends in
 * RefreshSheetMaterialsListBox, which re-filters and then tells jobs that materials changed.
 * Duplicate and delete also save the whole collection through the repository first.
 * SelectedMaterial is shared state: it enables Edit, Remove and Duplicate, is kept across
 * re-filtering, and decides which material delete and edit act on.
 */
namespace LorlaLia.Materials
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Languages.Properties;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Materials.Export;
    using LorlaLia.Materials.Import;
    using Microsoft.Practices.Prism.Commands;
    using InfraStructure.Xaml;
    using LorlaLia.Interfaces.Jobs;
    using Infrastructure.Interfaces;
    using Infrastructure.ExtensionMethods;
    using Dialog.Interfaces;
    using Handlers;
    using Settings.Interfaces;

    public class SheetMaterialsViewModel : ViewModelBase
    {

        private readonly IImageRepository imageRepository;
        private readonly IMaterials<ISheetMaterial> sheetMaterials;
        private readonly IMaterialFactory<ISheetMaterial> sheetMaterialFactory;
        private readonly ISheetMaterialRepository sheetMaterialRepository;
        private readonly IUniqueMaterialNameGenerator<ISheetMaterial> uniqueMaterialNameGenerator;
        private readonly SheetMaterialViewModelFactory sheetMaterialViewModelFactory;
        /// <summary>
        /// Content of the bound list; Filter refills this same instance in place rather than
        /// replacing it.
        /// </summary>
        private ObservableCollection<ISheetMaterial> filteredMaterials;
        private readonly IPromptDialog promptDialog;
        private readonly ICsvOpenDialogFactory csvOpenDialogFactory;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly IExceptionHandler exceptionHandler;
        private readonly MaterialsExportSheetCsvAction exportSheetMaterialsAsCsv;
        private readonly MaterialsImportSheetCsvAction importSheetMaterialsFromCsv;
        /// <summary>
        /// Each FilterText change stops and restarts this timer, and its tick stops it again, so
        /// Filter runs once per pause in typing.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Set while Filter rebuilds the list; a nested call made during that time returns without
        /// rebuilding.
        /// </summary>
        private Boolean isFiltering;
        private Boolean isBusy;
        private String filterText = "";
        private ISheetMaterial selectedMaterial;
        private bool keyboardFocusOnList;

        public SheetMaterialsViewModel(IBasicApplicationInfrastructure basicApplicationInfrastructure, 
                                       IMaterials<ISheetMaterial> sheetMaterials, 
                                       IMaterialFactory<ISheetMaterial> sheetMaterialFactory,
                                       ISheetMaterialRepository sheetMaterialRepository, 
                                       IUniqueMaterialNameGenerator<ISheetMaterial> uniqueMaterialNameGenerator,
                                       SheetMaterialViewModelFactory sheetMaterialViewModelFactory, 
                                       IPromptDialog promptDialog, 
                                       ICsvOpenDialogFactory csvOpenDialogFactory,
                                       IJobMaterialsChangedNotification jobMaterialsChangedNotification,
                                       ISettingsLastRememberedPath settingsLastRememberedPath,
                                       MaterialsExportSheetCsvAction exportSheetMaterialsAsCsv,
                                       MaterialsImportSheetCsvAction importSheetMaterialsFromCsv,
                                       IExceptionHandler exceptionHandler)
        {
            this.importSheetMaterialsFromCsv = importSheetMaterialsFromCsv;
            this.exceptionHandler = exceptionHandler;
            this.exportSheetMaterialsAsCsv = exportSheetMaterialsAsCsv;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            // Only the image repository is taken from the infrastructure object; every other
            // dependency is stored as passed.
            imageRepository = basicApplicationInfrastructure.ImageRepository;
            this.sheetMaterials = sheetMaterials;
            this.sheetMaterialFactory = sheetMaterialFactory;
            this.sheetMaterialRepository = sheetMaterialRepository;
            this.uniqueMaterialNameGenerator = uniqueMaterialNameGenerator;
            this.sheetMaterialViewModelFactory = sheetMaterialViewModelFactory;
            this.promptDialog = promptDialog;
            this.csvOpenDialogFactory = csvOpenDialogFactory;
            // The commands are created before anything can assign SelectedMaterial, because its
            // setter raises CanExecuteChanged on them.
            AddCommand = new DelegateCommand<Object>(ExecuteAddMaterialCommand, CanExecuteCommand);
            EditCommand = new DelegateCommand<Object>(ExecuteEditMaterialCommand, CanExecuteEditCommand);
            DuplicateCommand = new DelegateCommand<Object>(ExecuteDuplicateMaterialCommand, CanExecuteDuplicateCommand);
            RemoveCommand = new DelegateCommand<Object>(ExecuteRemoveMaterialCommand, CanExecuteRemoveCommand);
            ImportCSVCommand = new DelegateCommand<Object>(ExecuteImportCSVCommand, CanExecuteImportCSVCommand);
            ExportCSVCommand = new DelegateCommand<Object>(ExecuteExportCSVCommand, CanExecuteExportCSVCommand);

            filteredMaterials = new ObservableCollection<ISheetMaterial>();
            timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(500)
            };
            // Stopping inside the tick makes the timer one-shot, so it ticks once per restart.
            timer.Tick += (o, args) => {
                timer.Stop();
                Filter();
            };
            // Fills the list once at construction; with the initial empty FilterText every
            // material matches, since any name contains the empty string.
            Filter();
        }

        public DelegateCommand<Object> AddCommand {get;private set;}
        public DelegateCommand<Object> RemoveCommand {get;private set;}
        public DelegateCommand<Object> EditCommand {get;private set;}
        public DelegateCommand<Object> DuplicateCommand { get; private set; }
        public DelegateCommand<Object> ImportCSVCommand { get; private set; }
        public DelegateCommand<Object> ExportCSVCommand { get; private set; }

        /// <summary>
        /// Rebuilds FilteredMaterials from the full collection: it keeps names that contain
        /// FilterText ignoring case, sorts them by name, then raises change notifications for the
        /// list and the busy flag.
        /// </summary>
        private void Filter()
        {
            SetBusyTrue();
            if (isFiltering) { return; }
            isFiltering = true;
            {
                // Clearing the bound collection can make a bound selector drop its selection, so
                // the selection is captured here and reassigned after the list is refilled.
                var selected = SelectedMaterial;
                // Both sides are lower-cased, so the filter "oak" matches "White Oak"; the query
                // is lazy and only runs inside the foreach below.
                var wherefiltered = Materials.Where(c => c.Name.ToLower().Contains(FilterText.ToLower()));
                var filtered = wherefiltered.OrderBy(c => c.Name);
                filteredMaterials.Clear();
                foreach (var item in filtered)
                {
                    filteredMaterials.Add(item);
                }
                SelectedMaterial = selected;
            }
            isFiltering = false;
            OnPropertyChanged("FilteredMaterials");
            SetBusyFalse();
        }

        private void SetBusyFalse()
        {
            IsBusy = false;
        }

        private void SetBusyTrue()
        {
            IsBusy = true;
        }

        public Boolean IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public String FilterText
        {
            get { return filterText; }
            set
            {
                // Stop then Start restarts the 500 ms countdown, so typing "oak" quickly runs
                // Filter once, about half a second after the last key.
                timer.Stop();
                filterText = value;
                OnPropertyChanged("FilterText");
                timer.Start();
            }
        }

        public bool KeyboardFocusOnList
        {
            get { return keyboardFocusOnList; }
            private set
            {
                keyboardFocusOnList = value;
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }

        public ISheetMaterial SelectedMaterial
        {
            get { return selectedMaterial; }
            set
            {
                // The reference comparison skips notification when the same material is assigned
                // again, as happens when Filter restores the selection.
                if (value != selectedMaterial)
                {
                    selectedMaterial = value;
                    OnPropertyChanged("SelectedMaterial");
                    // Refreshes the enabled state of the commands whose CanExecute depends on the
                    // selection.
                    AddCommand.RaiseCanExecuteChanged();
                    RemoveCommand.RaiseCanExecuteChanged();
                    EditCommand.RaiseCanExecuteChanged();
                    DuplicateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ObservableCollection<ISheetMaterial> FilteredMaterials
        {
            get
            {
                return filteredMaterials;
            }
            set
            {
                filteredMaterials = value;
                OnPropertyChanged("FilteredMaterials");
            }
        }

        /// <summary>
        /// The unfiltered, unsorted source in the collection's own order; RemoveMaterial indexes
        /// into this order, not into the sorted list.
        /// </summary>
        public IEnumerable<ISheetMaterial> Materials
        {
            get { return sheetMaterials; }
        }

        private Boolean CanExecuteImportCSVCommand(Object parameter)
        {
            return true;
        }

        private Boolean CanExecuteExportCSVCommand(Object parameter)
        {
            return true;
        }

        /// <summary>
        /// Add needs no selection, so it is always enabled.
        /// </summary>
        private Boolean CanExecuteCommand(Object parameter)
        {
            return true;
        }

        /// <summary>
        /// Duplicate, edit and remove act on the selection, so they stay disabled while nothing is
        /// selected.
        /// </summary>
        private Boolean CanExecuteDuplicateCommand(Object parameter)
        {
            return SelectedMaterial != null;
        }

        private Boolean CanExecuteEditCommand(Object parameter)
        {
            return SelectedMaterial != null;
        }

        private Boolean CanExecuteRemoveCommand(Object parameter)
        {
            return SelectedMaterial != null;
        }
        private void ExecuteExportCSVCommand(Object parameter)
        {
            exportSheetMaterialsAsCsv.Execute();
        }
        private void ExecuteImportCSVCommand(Object parameter)
        {
            importSheetMaterialsFromCsv.Execute();
            // Re-filters after the import so new rows appear, and tells jobs that materials
            // changed.
            RefreshSheetMaterialsListBox();
        }

        private void ExecuteAddMaterialCommand(Object parameter)
        {
            sheetMaterialViewModelFactory.AddMaterial();
            RefreshSheetMaterialsListBox();
        }

        /// <summary>
        /// Shared last step of every change: rebuild the visible list, then notify jobs.
        /// </summary>
        private void RefreshSheetMaterialsListBox()
        {
            Filter();
            jobMaterialsChangedNotification.NotifyChanged();
        }

        private void ExecuteDuplicateMaterialCommand(Object parameter)
        {
            // The copy is built from the selection, which CanExecuteDuplicateCommand requires to
            // be non-null.
            ISheetMaterial duplicateMaterial = sheetMaterialFactory.CreateNewBasedOffExisting(SelectedMaterial);
            // The name is made unique against the collection before the copy is added, so the
            // copy's own name is not counted.
            duplicateMaterial.Name = uniqueMaterialNameGenerator.GenerateUniqueName(duplicateMaterial.Name, sheetMaterials);
            // The collection is keyed by UID.
            sheetMaterials.Add(duplicateMaterial.UID, duplicateMaterial);
            // Selected before the refresh, so the capture and restore in Filter keeps the copy
            // selected.
            SelectedMaterial = duplicateMaterial;
            sheetMaterialRepository.SaveMaterials(sheetMaterials);
            RefreshSheetMaterialsListBox();
        }

        private void EditMaterial()
        {
            // The list is rebuilt after the factory call returns, so edits to the name show up in
            // the filter and sort order.
            sheetMaterialViewModelFactory.EditMaterial(SelectedMaterial);
            RefreshSheetMaterialsListBox();
        }

        private void ExecuteRemoveMaterialCommand(Object parameter)
        {
            // Nothing is removed here: DoDelete is handed to the prompt as its callback. The
            // message is the confirmation text, two line breaks, then the material name.
            promptDialog.PromptYesNo(string.Format("{0} {1}{2} {3}", Languages.Properties.Resources.AreYouSureYouWantToDelete, System.Environment.NewLine, System.Environment.NewLine, SelectedMaterial.Name), Languages.Properties.Resources.DeleteMaterial, DoDelete);
        }

        private void DoDelete()
        {
            try
            {
                // Runs before RemoveMaterial, which moves SelectedMaterial to another item, so the
                // UID used is the removed material's.
                imageRepository.DeleteImage(SelectedMaterial.UID);
            }
            catch (Exception ex)
            {
                // A failure to delete the image is reported, but the material is still removed
                // below.
                exceptionHandler.HandleWithMessage(ex, Languages.Properties.Resources.ErrorDeletingLinkedImage + Languages.Properties.Resources.Separator + ex.Message);
            }
            RemoveMaterial();
            sheetMaterialRepository.SaveMaterials(sheetMaterials);
            RefreshSheetMaterialsListBox();
        }

        private void RemoveMaterial()
        {
            // Finds the selection's position in the unsorted collection order by UID, before it is
            // removed.
            int index = Materials.Select(m => m.UID).ToList().IndexOf(SelectedMaterial.UID);
            sheetMaterials.Remove(SelectedMaterial.UID);
            // Aims at the item before the removed one, passed through EnsureNumberIsInRange with
            // the new last index; the check below keeps ElementAt within the remaining items.
            int checkedIndex = (index - 1).EnsureNumberIsInRange(sheetMaterials.Count - 1);
            if (checkedIndex >= 0 && checkedIndex < sheetMaterials.Count)
            {
                SelectedMaterial = Materials.ElementAt(checkedIndex);
            }
            else
            {
                SelectedMaterial = null;
            }
            // Setting true and then false raises two PropertyChanged events, a pulse the view can
            // react to, while the stored value ends false.
            KeyboardFocusOnList = true;
            KeyboardFocusOnList = false;
        }

        private void ExecuteEditMaterialCommand(Object parameter)
        {
            EditMaterial();
        }

    }
}
