/*
 * Backs the edging item edit dialog, which edits one EdgingInputItem in place. The material can be
 * changed through the EdgeMaterial setter or the material selector dialog, and both publish
 * InputBoxRevalidateEvent. The advanced-settings and material-tag dialogs, opened through the
 * factory, receive the same item. Save records a non-blank name for autocomplete, updates the
 * item's last known material name and sets IsSaved before closing. Cancel only closes, so the
 * caller that reads IsSaved afterwards sees false.
 */
using AutoMapper;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Languages.Properties;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using LorlaLia.Dialog;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Edited in place by this view model and by the advanced and material-tag dialogs, and
        /// exposed unchanged through EdgingInputItem.
        /// </summary>
        private readonly EdgingInputItem _edgingInputItem;
        private readonly IEventAggregator _eventAggregator;
        private readonly Domain.Materials.Interfaces.IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IEdgingMaterialSelectorViewDialogFactory _edgingMaterialSelectorViewDialogFactory;
        private readonly EdgingItemViewModelFactory _edgingItemViewModelFactory;
        private readonly IAutoCompleteItems _autoCompleteItems;

        public DelegateCommand<object> SaveCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> ChangeMaterialCommand { get; private set; }
        public DelegateCommand<object> ShowPieceAdvancedSettingsCommand { get; private set; }
        public DelegateCommand<object> ShowMaterialTagsCommand { get; private set; }     
        public DelegateCommand<object> RemoveAutoCompleteCommand { get; private set; }
        public DelegateCommand<object> FocusNextElementCommand { get; private set; }

        public IEnumerable<IEdgingMaterial> PieceSheetMaterials
        {
            get
            {
                return _edgingMaterials;
            }
        }

        /// <summary>
        /// Builds a new collection sorted by Name on every read, so edits to the returned
        /// collection do not reach _edgingMaterials.
        /// </summary>
        public ObservableCollection<IEdgingMaterial> Materials
        {
            get
            {
                return new ObservableCollection<IEdgingMaterial>(_edgingMaterials.OrderBy(x=>x.Name).ToList());
            }
        }

        /// <summary>
        /// A fresh list on each read; RemoveAutoCompleteItem raises a change for this property so
        /// bindings read it again.
        /// </summary>
        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get
            {
                return new List<string>(_autoCompleteItems.Select(x => x.Data));
            }
        }
       

        public EdgingInputItem EdgingInputItem
        {
            get
            {
                return _edgingInputItem;
            }
        }

        public bool IsSaved { get; private set; }

        /// <summary>
        /// Resolved from the item's MaterialUID on every read, so it also reflects UIDs set
        /// directly, as ChangeMaterial does.
        /// </summary>
        public IEdgingMaterial EdgeMaterial
        {
            get
            {
                var materialUID = EdgingInputItem.MaterialUID;
                return _edgingMaterials.TryGetMaterialByUID(materialUID);
            }
            set
            {
                // A null selection is ignored, so clearing a bound selector keeps the current
                // material. Setting the same material again raises no notification and no
                // revalidation.
                if (value == null)
                {
                    return;
                }

                var processedValue = value.UID;
                if (EdgingInputItem.MaterialUID == processedValue)
                {
                    return;
                }

                EdgingInputItem.MaterialUID = processedValue;
                this.OnThePropertyChanged(x => x.EdgeMaterial);

                _eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
            }
        }

        public string MaterialTagTooltip
        {
            get
            {
                // For example, a null or empty tag yields Resources.MaterialTag followed by ": "
                // and Resources.None, and a tag of "A" yields Resources.MaterialTag followed by ":
                // A".
                var materialTag = string.IsNullOrEmpty(this.EdgingInputItem.MaterialTag) ? Resources.None : this.EdgingInputItem.MaterialTag;
                return Resources.MaterialTag + ": " + materialTag;
            }
        }

        public bool ShowMaterialTagIndicator
        {
            get
            {
                return !string.IsNullOrEmpty(this.EdgingInputItem.MaterialTag);
            }
        }

        public EdgingItemViewModel(
            EdgingInputItem generatedEdgingInputItem,
            IEventAggregator eventAggregator,
            Domain.Materials.Interfaces.IMaterials<IEdgingMaterial> edgingMaterials,
            IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory,
            EdgingItemViewModelFactory edgingItemViewModelFactory,
            IAutoCompleteItems autoCompleteItems)
        {
            _edgingInputItem = generatedEdgingInputItem;
            _eventAggregator = eventAggregator;
            _edgingMaterials = edgingMaterials;
            _edgingMaterialSelectorViewDialogFactory = edgingMaterialSelectorViewDialogFactory;
            _edgingItemViewModelFactory = edgingItemViewModelFactory;
            _autoCompleteItems = autoCompleteItems;

            SaveCommand = new DelegateCommand<object>(x => Save(), x => true);
            CancelCommand = new DelegateCommand<object>(x => Cancel(), x => true);
            ChangeMaterialCommand = new DelegateCommand<object>(x => ChangeMaterial(), x => true);
            RemoveAutoCompleteCommand = new DelegateCommand<object>(x => RemoveAutoCompleteItem(x), x => true);
            FocusNextElementCommand = new DelegateCommand<object>(FocusNextElement, x => true);
            ShowPieceAdvancedSettingsCommand = new DelegateCommand<object>(x => ShowPieceAdvancedSettings(), x => true);
            ShowMaterialTagsCommand = new DelegateCommand<object>(x => ShowMaterialTags(), x => true);
        }

        private void RemoveAutoCompleteItem(object item)
        {
            // Null parameters are ignored. Otherwise the item's text is lowercased before removal,
            // and the property change makes the autocomplete list reload.
            if (item == null)
            {
                return;
            }

            var autoCompleteItemString = item.ToString();
            _autoCompleteItems.Remove(autoCompleteItemString.ToLower());
            this.OnThePropertyChanged(x => x.PieceNameAutoCompleteItems);
        }

        private void Save()
        {
            // Only names that are non-null and not whitespace-only are recorded for autocomplete.
            if (EdgingInputItem.Name != null && EdgingInputItem.Name.Trim() != string.Empty)
            {
                _autoCompleteItems.Add(EdgingInputItem.Name);
            }

            _edgingInputItem.UpdateLastKnownMaterialName();

            // IsSaved is set before closing because the caller reads it after the dialog returns
            // to choose between an added and a cancelled result.
            IsSaved = true;
            CloseWindow = true;
        }

        private void Cancel()
        {
            // Leaves IsSaved false. Edits already made to the item are not reverted here.
            CloseWindow = true;
        }

        private void ChangeMaterial()
        {
            // The current material, which may be null as the check below allows, preselects the
            // selector dialog.
            var selectedMaterial = _edgingMaterials.TryGetMaterialByUID(this.EdgingInputItem.MaterialUID);
            var viewModel = _edgingMaterialSelectorViewDialogFactory.Create(selectedMaterial, Resources.EdgingMaterial, _edgingMaterials);

            if (viewModel.DialogResult)
            {
                // Sets the UID directly rather than through EdgeMaterial. Both notifications and
                // the revalidation are therefore raised here, even when the same material is
                // chosen again.
                EdgingInputItem.MaterialUID = viewModel.SelectedMaterial.UID;
                this.OnThePropertyChanged(x => x.EdgingInputItem);
                this.OnThePropertyChanged(x => x.EdgeMaterial);
                _eventAggregator.GetEvent<InputBoxRevalidateEvent>().Publish(this);
                FocusNextElement(null);
            }
            else if(EdgeMaterial == null)
            {
                // When the selector is dismissed and the item still has no resolvable material, a
                // warning is shown; its result is not used.
                var messageBoxResult = MessageBox.Show(Resources.EdgingMaterialNeedsToBeSet, Resources.NoEdging, MessageBoxButton.OK, MessageBoxImage.Warning); 
            }
        }

        private void ShowPieceAdvancedSettings()
        {
            // The advanced dialog receives this same item, so its changes apply directly; the
            // returned view model is not used.
            _edgingItemViewModelFactory.CreateAdvancedJobItemViewDialog(_edgingInputItem);
        }

        private void ShowMaterialTags()
        {
            var edgingMaterialTags = _edgingItemViewModelFactory.CreateMaterialTagsViewDialog(_edgingInputItem);

            // The tags dialog edits the same item, and both properties derive from its
            // MaterialTag, so they are refreshed once it returns.
            this.OnThePropertyChanged(x => x.ShowMaterialTagIndicator);
            this.OnThePropertyChanged(x => x.MaterialTagTooltip);
        }
        

    }
}
