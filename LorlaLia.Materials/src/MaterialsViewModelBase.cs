using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials
{
    /// <summary>
    /// The edging and hardware library screens: a name-filtered, name-sorted list of the shared
    /// collection and the commands that add, edit, duplicate, remove, import and export materials.
    /// Every change ends by refreshing the list and telling jobs that the materials changed.
    /// </summary>
    public abstract class MaterialsViewModelBase<TMaterial> : ViewModelBase where TMaterial : class, IMaterial
    {
        protected readonly IMaterials<TMaterial> materials;
        private readonly IImageRepository imageRepository;
        private readonly IPromptDialog promptDialog;
        private readonly IMaterialsImportAction importAction;
        private readonly IMaterialsExportAction exportAction;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private readonly IExceptionHandler exceptionHandler;
        private TMaterial selectedMaterial;
        private string filterText = "";
        private bool keyboardFocusOnList;

        protected MaterialsViewModelBase(IMaterials<TMaterial> materials, IImageRepository imageRepository, IPromptDialog promptDialog,
            IMaterialsImportAction importAction, IMaterialsExportAction exportAction,
            IJobMaterialsChangedNotification jobMaterialsChangedNotification, IExceptionHandler exceptionHandler)
        {
            this.materials = materials;
            this.imageRepository = imageRepository;
            this.promptDialog = promptDialog;
            this.importAction = importAction;
            this.exportAction = exportAction;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            this.exceptionHandler = exceptionHandler;

            AddCommand = new DelegateCommand<object>(o => AddExecute(), o => true);
            EditCommand = new DelegateCommand<object>(o => EditExecute(), o => SelectedMaterial != null);
            DuplicateCommand = new DelegateCommand<object>(o => DuplicateExecute(), o => SelectedMaterial != null);
            RemoveCommand = new DelegateCommand<object>(o => RemoveExecute(), o => SelectedMaterial != null);
            ImportCSVCommand = new DelegateCommand<object>(o => ImportCSVExecute(), o => true);
            ExportCSVCommand = new DelegateCommand<object>(o => this.exportAction.Execute(), o => true);
        }

        public DelegateCommand<object> AddCommand { get; private set; }
        public DelegateCommand<object> EditCommand { get; private set; }
        public DelegateCommand<object> DuplicateCommand { get; private set; }
        public DelegateCommand<object> RemoveCommand { get; private set; }
        public DelegateCommand<object> ImportCSVCommand { get; private set; }
        public DelegateCommand<object> ExportCSVCommand { get; private set; }

        /// <summary>
        /// Case-insensitive part of the name; the list is rebuilt at each change.
        /// </summary>
        public string FilterText
        {
            get { return filterText; }
            set
            {
                filterText = value ?? "";
                OnPropertyChanged("FilterText");
                OnPropertyChanged("FilteredMaterials");
            }
        }

        public IEnumerable<TMaterial> FilteredMaterials
        {
            get { return materials.Where(m => m.Name.ToLower().Contains(FilterText.ToLower())).OrderBy(m => m.Name).ToList(); }
        }

        public TMaterial SelectedMaterial
        {
            get { return selectedMaterial; }
            set
            {
                if (value == selectedMaterial) return;
                selectedMaterial = value;
                OnPropertyChanged("SelectedMaterial");
                EditCommand.RaiseCanExecuteChanged();
                DuplicateCommand.RaiseCanExecuteChanged();
                RemoveCommand.RaiseCanExecuteChanged();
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

        /// <summary>
        /// Opens the editor for a new material; returns the material added, or null when cancelled.
        /// </summary>
        protected abstract TMaterial AddMaterial();

        protected abstract void EditMaterial(TMaterial material);

        protected abstract void SaveMaterials();

        private void AddExecute()
        {
            var added = AddMaterial();
            if (added != null)
                SelectedMaterial = added;
            MaterialsChanged();
        }

        private void EditExecute()
        {
            EditMaterial(SelectedMaterial);
            // The editor stores an edited copy under the same UID, so the selection is found again.
            var uid = SelectedMaterial.UID;
            SelectedMaterial = null;
            SelectedMaterial = materials.TryGetMaterialByUID(uid);
            MaterialsChanged();
        }

        private void DuplicateExecute()
        {
            SelectedMaterial = materials.Duplicate(SelectedMaterial);
            SaveMaterials();
            MaterialsChanged();
        }

        private void ImportCSVExecute()
        {
            importAction.Execute();
            MaterialsChanged();
        }

        private void RemoveExecute()
        {
            promptDialog.PromptYesNo(string.Format("{0} {1}{2} {3}", Resources.AreYouSureYouWantToDelete, Environment.NewLine, Environment.NewLine, SelectedMaterial.Name),
                Resources.DeleteMaterial, RemoveMaterial);
        }

        private void RemoveMaterial()
        {
            try
            {
                imageRepository.DeleteImage(SelectedMaterial.UID);
            }
            catch (Exception e)
            {
                exceptionHandler.HandleWithCustomMessage(e, Resources.ErrorDeletingLinkedImage + Resources.Separator + e.Message);
            }

            var list = FilteredMaterials.ToList();
            var index = list.IndexOf(SelectedMaterial);
            materials.Remove(SelectedMaterial.UID);
            list.RemoveAt(index);
            SelectedMaterial = list.Any() ? list[(index - 1).EnsureNumberIsInRange(list.Count - 1)] : null;
            KeyboardFocusOnList = true;
            KeyboardFocusOnList = false;

            SaveMaterials();
            MaterialsChanged();
        }

        private void MaterialsChanged()
        {
            OnPropertyChanged("FilteredMaterials");
            jobMaterialsChangedNotification.NotifyChanged();
        }
    }
}
