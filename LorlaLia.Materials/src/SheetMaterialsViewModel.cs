/*
 * Backs the sheet-material library screen. It holds the shared material collection, shows a
 * name-filtered, name-sorted copy of it, and tracks the selected material that the edit, duplicate
 * and remove commands act on. Typing into the filter restarts a 500 ms dispatcher timer, and the
 * list is rebuilt only when that timer fires. Every change path (add, edit, duplicate, import,
 * remove) ends in AddedMaterial, which rebuilds the filtered list and then notifies jobs.
 * Duplicate and remove also write the whole collection back through the repository before that
 * refresh.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Export;
using LorlaLia.Materials.Import;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

#endregion

namespace LorlaLia.Materials
{
    public class SheetMaterialsViewModel : ViewModelBase
    {
        private readonly IImageRepository imageRepository;
        private readonly IMaterials<ISheetMaterial> sheetMaterials;
        private readonly IMaterialFactory<ISheetMaterial> sheetMaterialFactory;
        private readonly ISheetMaterialRepository sheetMaterialRepository;
        private readonly IUniqueMaterialNameGenerator<ISheetMaterial> uniqueMaterialNameGenerator;
        private readonly SheetMaterialViewModelFactory sheetMaterialViewModelFactory;
        private readonly IPromptDialog promptDialog;
        private readonly ICsvOpenDialogFactory csvOpenDialogFactory;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly MaterialsExportSheetCsvAction exportSheetMaterialsAsCsv;
        private readonly MaterialsImportSheetCsvAction importSheetMaterialsFromCsv;
        /// <summary>
        /// Backing list that the filter rebuilds in place; the view reads it through
        /// FilteredMaterials, which hands out a sorted copy.
        /// </summary>
        private ObservableCollection<ISheetMaterial> filteredMaterials;
        private DispatcherTimer updateFilteredMaterialsTimer;
        /// <summary>
        /// Set while UpdateFilteredMaterials is replacing the list, so a nested call made during
        /// the rebuild returns at once.
        /// </summary>
        private bool updateFilteredMaterialsInProgress;
        private bool isBusy;
        private ISheetMaterial selectedMaterial;
        private string filterText = "";
        private bool keyboardFocusOnList;
        private readonly IExceptionHandler exceptionHandler;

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
            imageRepository = basicApplicationInfrastructure.ImageRepository;
            this.sheetMaterials = sheetMaterials;
            this.sheetMaterialFactory = sheetMaterialFactory;
            this.sheetMaterialRepository = sheetMaterialRepository;
            this.uniqueMaterialNameGenerator = uniqueMaterialNameGenerator;
            this.sheetMaterialViewModelFactory = sheetMaterialViewModelFactory;
            this.promptDialog = promptDialog;
            this.csvOpenDialogFactory = csvOpenDialogFactory;

            // The commands must exist before Initialize runs, because the list rebuild assigns
            // SelectedMaterial, and its setter raises CanExecuteChanged on them whenever the value
            // changes.
            AddCommand = 
                new DelegateCommand<object>(AddExecute, CanAddExecute);
            EditCommand = 
                new DelegateCommand<object>(EditExecute, CanEditExecute);
            DuplicateCommand = 
                new DelegateCommand<object>(DuplicateExecute, CanDuplicateExecute);
            RemoveCommand = 
                new DelegateCommand<object>(RemoveExecute, CanRemoveExecute);
            ImportCSVCommand =
                new DelegateCommand<object>(ImportCSVExecute, CanImportCSVExecute);
            ExportCSVCommand =
                new DelegateCommand<object>(ExportCSVExecute, CanExportCSVExecute);

            Initialize();
        }

        void Initialize()
        {
            filteredMaterials = new ObservableCollection<ISheetMaterial>();
            // Debounce timer: FilterText restarts it on each change, so the list is rebuilt once
            // typing pauses for 500 ms. A DispatcherTimer ticks on the UI thread, where the bound
            // collection can be changed.
            updateFilteredMaterialsTimer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(500)};
            updateFilteredMaterialsTimer.Tick += (r, s) =>
            {
                // Stopping first makes each pause produce one rebuild rather than a rebuild every
                // 500 ms.
                updateFilteredMaterialsTimer.Stop();
                UpdateFilteredMaterials();
            };
            // Fills the list once at construction so the view has content before any filter is
            // typed.
            UpdateFilteredMaterials();
        }

        public DelegateCommand<object> AddCommand { get; private set; }
        public DelegateCommand<object> RemoveCommand { get; private set; }
        public DelegateCommand<object> EditCommand { get; private set; }
        public DelegateCommand<object> DuplicateCommand { get; private set; }
        public DelegateCommand<object> ImportCSVCommand { get; private set; }
        public DelegateCommand<object> ExportCSVCommand { get; private set; }

        void UpdateFilteredMaterials()
        {
            FilteringStart();

            if (updateFilteredMaterialsInProgress)
                return;
            updateFilteredMaterialsInProgress = true;

            // Clearing the bound list can reset the selection through the view, so the selection
            // is captured here and reassigned after refilling.
            ISheetMaterial selectedMat = SelectedMaterial;
            // Case-insensitive substring match on Name, ordered by name; for example, the filter
            // "OAK" keeps "Red oak" and drops "Birch".
            IOrderedEnumerable<ISheetMaterial> materials = Materials.Where(c => c.Name.ToLower().Contains(FilterText.ToLower())).OrderBy(c => c.Name);
            filteredMaterials.Clear();
            foreach (ISheetMaterial mat in materials)
            {
                filteredMaterials.Add(mat);
            }
            // Reassigned whether or not the captured material passed the filter.
            SelectedMaterial = selectedMat;
            updateFilteredMaterialsInProgress = false;
            // The list is refilled in place, so an explicit notification makes bindings re-read
            // the sorted copy from FilteredMaterials.
            OnPropertyChanged("FilteredMaterials");
            FilteringDone();
        }

        private void FilteringDone()
        {
            IsBusy = false;
        }

        private void FilteringStart()
        {
            IsBusy = true;
        }

        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public string FilterText
        {
            get
            {
                return filterText;
            }
            set
            {
                // Stop then Start restarts the countdown: typing "oak" in quick succession
                // triggers one rebuild, 500 ms after the last key, instead of three.
                updateFilteredMaterialsTimer.Stop();
                filterText = value;
                OnPropertyChanged("FilterText");
                updateFilteredMaterialsTimer.Start();
            }
        }

        /// <summary>
        /// Set only from inside the class, where it is toggled true then false after a removal as a
        /// one-shot signal to the view.
        /// </summary>
        public bool KeyboardFocusOnList
        {
            get
            {
                return keyboardFocusOnList;
            }
            private set
            {
                keyboardFocusOnList = value;
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }

        public ISheetMaterial SelectedMaterial
        {
            get
            {
                return selectedMaterial;
            }
            set
            {
                // Equal assignments are ignored, so restoring the same selection after a rebuild
                // raises no extra notifications.
                if (value != selectedMaterial)
                {
                    selectedMaterial = value;
                    OnPropertyChanged("SelectedMaterial");
                    // Edit, duplicate and remove are enabled only while a material is selected, so
                    // their CanExecute must be re-queried on every change.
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
                // Each read builds a new, name-sorted collection, so the view gets a snapshot
                // rather than the backing list.
                return new ObservableCollection<ISheetMaterial>(filteredMaterials.OrderBy(c => c.Name));
            }
            set
            {
                filteredMaterials = value;
                OnPropertyChanged("FilteredMaterials");
            }
        }

        public IEnumerable<ISheetMaterial> Materials
        {
            // Exposes the shared collection itself; filtering, duplication and removal all read it
            // through here.
            get { return sheetMaterials; }
        }

        private bool CanImportCSVExecute(object arg)
        {
            return true;
        }

        private bool CanExportCSVExecute(object arg)
        {
            return true;
        }

        private bool CanAddExecute(object arg)
        {
            return true;
        }

        private bool CanDuplicateExecute(object arg)
        {
            return (SelectedMaterial != null);
        }

        private bool CanEditExecute(object arg)
        {
            return (SelectedMaterial != null);
        }

        private bool CanRemoveExecute(object arg)
        {
            return (SelectedMaterial != null);
        }

        private void ExportCSVExecute(object obj)
        {
            exportSheetMaterialsAsCsv.Execute();
        }

        private void ImportCSVExecute(object obj)
        {
            importSheetMaterialsFromCsv.Execute();
            AddedMaterial();
        }

        private void AddExecute(object obj)
        {
            sheetMaterialViewModelFactory.AddMaterial();
            AddedMaterial();
        }
        /// <summary>
        /// Common tail of every change: rebuild the visible list first, then tell open jobs that
        /// the material set changed.
        /// </summary>
        void AddedMaterial()
        {
            UpdateFilteredMaterials();
            jobMaterialsChangedNotification.NotifyChanged();
        }

        private void DuplicateExecute(object obj)
        {
            // The copy's name is made unique against the current collection before it is added,
            // and the copy is stored under its own UID.
            ISheetMaterial addedMaterial = sheetMaterialFactory.CreateNewBasedOffExisting(SelectedMaterial);
            addedMaterial.Name = uniqueMaterialNameGenerator.GenerateUniqueName(addedMaterial.Name, Materials);
            sheetMaterials.Add(addedMaterial.UID, addedMaterial);
            // Selected before the refresh so that UpdateFilteredMaterials captures the new copy
            // and restores it as the selection.
            SelectedMaterial = addedMaterial;
            sheetMaterialRepository.SaveMaterials(sheetMaterials);
            AddedMaterial();
        }

        void EditCurrentMaterial()
        {
            sheetMaterialViewModelFactory.EditMaterial(SelectedMaterial);
            AddedMaterial();
        }

        private void RemoveExecute(object obj)
        {
            // Only asks for confirmation; RemoveMaterial is handed over as the callback, so
            // nothing is deleted here.
            promptDialog.PromptYesNo(string.Format("{0} {1}{2} {3}", Resources.AreYouSureYouWantToDelete, Environment.NewLine, Environment.NewLine, SelectedMaterial.Name), Resources.DeleteMaterial, RemoveMaterial);
        }

        void RemoveMaterial()
        {
            try
            {
                // Runs before the material is removed, because RemoveMaterialFromSettings moves
                // SelectedMaterial to another entry. A failure is reported, and the removal still
                // goes ahead.
                imageRepository.DeleteImage(SelectedMaterial.UID);
            }
            catch (Exception e)
            {
                exceptionHandler.HandleWithCustomMessage(e, Resources.ErrorDeletingLinkedImage + Resources.Separator + e.Message);
            }

            RemoveMaterialFromSettings();
            // The whole collection is written back so the deletion persists.
            sheetMaterialRepository.SaveMaterials(sheetMaterials);

            AddedMaterial();
        }

        void RemoveMaterialFromSettings()
        {
            // Position of the selection in the collection's own order, not the sorted view, found
            // before the material is removed.
            int index = Materials.Select(c => c.UID).ToList().IndexOf(SelectedMaterial.UID);
            sheetMaterials.Remove(SelectedMaterial.UID);
            // The selection moves toward the entry before the removed one: removing index 3 asks
            // for index 2, which passes through EnsureNumberIsInRange with the new last index as
            // bound, and the result is used only if it is below the new count.
            int newIndexToSet = (index - 1).EnsureNumberIsInRange(sheetMaterials.Count - 1);
            if (newIndexToSet < sheetMaterials.Count)
            {
                SelectedMaterial = Materials.ElementAt(newIndexToSet);
            }
            else
            {
                SelectedMaterial = null;
            }
            // Setting true then false raises two change notifications, a pulse the view can react
            // to, while the property ends up false.
            KeyboardFocusOnList = true;
            KeyboardFocusOnList = false;
        }

        /// <summary>
        /// Takes no argument from the command; it always acts on SelectedMaterial.
        /// </summary>
        private void EditExecute(object obj) => EditCurrentMaterial();
    }
}
