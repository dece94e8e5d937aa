/*
 * Binds the four edge-banding slots of one PanelInputItem to the UI. The item stores only material
 * UIDs, and the four material properties translate between those UIDs and IEdgingMaterial objects
 * from the shared material list. Single sides change either through the property setters or
 * through the Change commands, which check that a material exists, open a selector dialog with the
 * side's current material, and write the chosen UID back. The all-round and clear commands
 * overwrite all four UIDs at once and then run UpdateEdgingControls, which raises notifications
 * and publishes the four side events.
 */
namespace LorlaLia.InputItems.Plugins.Panel
{
    using System.Linq;
    using System.Windows;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.EventAggregation;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Materials.Interfaces;
    using Microsoft.Practices.Prism.Events;

    public class PanelItemEdgingViewModel : ViewModelBase
    {
        /// <summary>
        /// The panel being edited; all changes are written straight into its UID fields rather than
        /// into state held by this view model.
        /// </summary>
        private readonly PanelInputItem _panelInputItem;
        /// <summary>
        /// Source of every material lookup and the list handed to the selector dialog; when it is
        /// empty, all dialog-based edits are blocked with a warning.
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IEventAggregator _eventAggregator;
        private readonly IEdgingMaterialSelectorViewDialogFactory _edgingMaterialSelectorViewDialogFactory;

        public PanelItemEdgingViewModel(
            PanelInputItem panelInputItem,
            IMaterials<IEdgingMaterial> edgingMaterials,
            IEventAggregator eventAggregator,
            IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory)
        {
            _panelInputItem = panelInputItem;
            _edgingMaterials = edgingMaterials;
            _eventAggregator = eventAggregator;
            _edgingMaterialSelectorViewDialogFactory = edgingMaterialSelectorViewDialogFactory;
        }

        public PanelInputItem PanelInputItem
        {
            get
            {
                return _panelInputItem;
            }
        }
        
        public IEdgingMaterial EdgeLength1Material
        {
            get
            {
                // The material is resolved from the stored UID on every read rather than cached,
                // so the getter reflects UID changes made by the command methods.
                return _edgingMaterials.TryGetMaterialByUID(this.PanelInputItem.EdgeLength1MaterialUID);
            }

            set
            {
                // A null material maps to a null UID, which clears the side. Materials are
                // compared by UID, so assigning a different object with the same UID changes
                // nothing.
                var materialUid = (value == null ? null : value.UID);
                // Returning early on an unchanged UID keeps repeated binding writes from raising
                // notifications and publishing events again.
                if (this.PanelInputItem.EdgeLength1MaterialUID == materialUid)
                    return;

                this.PanelInputItem.EdgeLength1MaterialUID = materialUid;
                OnPropertyChanged("EdgeLength1MaterialUID");
                OnPropertyChanged("EdgingManualCut1Visible");
                // The event carries this view model as its payload, so subscribers can read the
                // updated item from it.
                _eventAggregator.GetEvent<InputPanelLength1ChangeEvent>().Publish(this);
            }
        }

        public IEdgingMaterial EdgeLength2Material
        {
            get
            {
                return _edgingMaterials.TryGetMaterialByUID(this.PanelInputItem.EdgeLength2MaterialUID);
            }

            set
            {
                var materialUid = (value == null ? null : value.UID);
                if (this.PanelInputItem.EdgeLength2MaterialUID == materialUid)
                    return;

                this.PanelInputItem.EdgeLength2MaterialUID = materialUid;
                OnPropertyChanged("EdgeLength2MaterialUID");
                OnPropertyChanged("EdgingManualCut2Visible");
                _eventAggregator.GetEvent<InputPanelLength2ChangeEvent>().Publish(this);
            }
        }

        public IEdgingMaterial EdgeWidth1Material
        {
            get
            {
                return _edgingMaterials.TryGetMaterialByUID(this.PanelInputItem.EdgeWidth1MaterialUID);
            }

            set
            {
                var materialUid = (value == null ? null : value.UID);
                if (this.PanelInputItem.EdgeWidth1MaterialUID == materialUid)
                    return;

                this.PanelInputItem.EdgeWidth1MaterialUID = materialUid;
                OnPropertyChanged("EdgeWidth1MaterialUID");
                OnPropertyChanged("EdgingManualCut3Visible");
                _eventAggregator.GetEvent<InputPanelWidth1ChangeEvent>().Publish(this);
            }
        }

        public IEdgingMaterial EdgeWidth2Material
        {
            get
            {
                return _edgingMaterials.TryGetMaterialByUID(this.PanelInputItem.EdgeWidth2MaterialUID);
            }

            set
            {
                var materialUid = (value == null ? null : value.UID);
                if (this.PanelInputItem.EdgeWidth2MaterialUID == materialUid)
                    return;

                this.PanelInputItem.EdgeWidth2MaterialUID = materialUid;
                OnPropertyChanged("EdgeWidth2MaterialUID");
                OnPropertyChanged("EdgingManualCut4Visible");
                _eventAggregator.GetEvent<InputPanelWidth2ChangeEvent>().Publish(this);
            }
        }
        
        /// <summary>
        /// The command parameter is unused; each command only chooses which UID slot and which
        /// dialog title text are passed on.
        /// </summary>
        public void ChangeEdgeWidth1Material(object obj)
        {
            ChangeEdgMaterial("EdgeWidth1MaterialUID", _panelInputItem.EdgeWidth1MaterialUID, Resources.EdgingLength1);            
        }

        public void ChangeEdgeWidth2Material(object obj)
        {
            ChangeEdgMaterial("EdgeWidth2MaterialUID", _panelInputItem.EdgeWidth2MaterialUID, Resources.EdgingLength2);
        }

        public void ChangeEdgeLength1Material(object obj)
        {
            ChangeEdgMaterial("EdgeLength1MaterialUID", _panelInputItem.EdgeLength1MaterialUID, Resources.EdgingWidth);            
        }

        public void ChangeEdgeLength2Material(object obj)
        {
            ChangeEdgMaterial("EdgeLength2MaterialUID", _panelInputItem.EdgeLength2MaterialUID, Resources.EdgingWidth2);            
        }

        public void ChangeEdgMaterial(string type, string uid, string name)
        {
            // AnyEdgingMaterial returns true when the list is empty, after showing the warning, so
            // the dialog is only created when at least one material exists.
            if (AnyEdgingMaterial()) return;

            // The dialog receives the material looked up from the side's current uid, along with
            // the title text and the shared list.
            var dialog = CreateEdgingMaterialViewModel(uid, name);

            // A false DialogResult leaves the item untouched.
            if (!dialog.DialogResult) return;

            // type is both the switch key in UpdatePanelMaterials and the property name raised
            // next, so the two must stay identical strings. The side's property setter raises the
            // manual-cut notification and publishes the side's aggregator event.
            UpdatePanelMaterials(type, dialog);

            OnPropertyChanged(type);
            FocusNextElement(null);            
        }
        
        private void UpdatePanelMaterials(string type, IEdgingMaterialSelectorViewModel dialog)
        {
            // An unrecognised type string matches no case, so nothing is written, but the caller
            // still raises the notification.
            switch (type)
            {
                case "EdgeWidth1MaterialUID":
                    EdgeWidth1Material = dialog.SelectedMaterial;
                    break;

                case "EdgeWidth2MaterialUID":
                    EdgeWidth2Material = dialog.SelectedMaterial;
                    break;

                case "EdgeLength1MaterialUID":
                    EdgeLength1Material = dialog.SelectedMaterial;
                    break;

                case "EdgeLength2MaterialUID":
                    EdgeLength2Material = dialog.SelectedMaterial;
                    break;
            }
        }

        private bool AnyEdgingMaterial()
        {
            // Returns false when at least one material exists. Otherwise it warns the user and
            // returns true, which tells the caller to stop.
            if (_edgingMaterials.Any()) return false;

            System.Windows.MessageBox.Show(Resources.YouNeedAtLeastOneEdgingMaterial,
                Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Exclamation);

            return true;
        }

        public void ChangeEdgeMaterialToEar(object obj)
        {
            // Same existence check and warning as AnyEdgingMaterial, written inline.
            if (_edgingMaterials.Any())
            {
                // The EdgeWidth2 material is used as the dialog's starting material for all four
                // sides.
                var dialog = CreateEdgingMaterialViewModel(this.PanelInputItem.EdgeWidth2MaterialUID, Resources.EdgedAllRound);

                if (!dialog.DialogResult) return;

                // One selection is copied to every side; for example, choosing a material with UID
                // "A" sets all four slots to "A".
                _panelInputItem.EdgeWidth2MaterialUID = dialog.SelectedMaterial.UID;
                _panelInputItem.EdgeWidth1MaterialUID = dialog.SelectedMaterial.UID;
                _panelInputItem.EdgeLength1MaterialUID = dialog.SelectedMaterial.UID;
                _panelInputItem.EdgeLength2MaterialUID = dialog.SelectedMaterial.UID;

                // The UIDs were written directly to the item, bypassing the setters, so
                // notifications and events must be raised here explicitly.
                UpdateEdgingControls();
            }
            else
            {
                System.Windows.MessageBox.Show(Resources.YouNeedAtLeastOneEdgingMaterial,
                    Resources.NoMaterial, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        public void ChangeEdgeMaterialToNone(object obj)
        {
            // Clearing writes string.Empty directly to the item, again bypassing the property
            // setters and their equality checks, and needs no material to exist.
            _panelInputItem.EdgeWidth2MaterialUID = string.Empty;
            _panelInputItem.EdgeWidth1MaterialUID = string.Empty;
            _panelInputItem.EdgeLength1MaterialUID = string.Empty;
            _panelInputItem.EdgeLength2MaterialUID = string.Empty;
            UpdateEdgingControls();
        }
        
        /// <summary>
        /// Builds the selector through the factory with the current material, the title text and
        /// the full material list. Callers then read DialogResult and SelectedMaterial from the
        /// returned view model.
        /// </summary>
        private IEdgingMaterialSelectorViewModel CreateEdgingMaterialViewModel(string uid, string name)
        {
            var material = _edgingMaterials.TryGetMaterialByUID(uid);
            var dialog = _edgingMaterialSelectorViewDialogFactory.Create(material, name, _edgingMaterials);
            return dialog;
        }

        private void UpdateEdgingControls()
        {
            // Raises all four UID property names and then publishes all four side events, whether
            // or not each side actually changed.
            OnPropertyChanged("EdgeWidth2MaterialUID");
            OnPropertyChanged("EdgeWidth1MaterialUID");
            OnPropertyChanged("EdgeLength1MaterialUID");
            OnPropertyChanged("EdgeLength2MaterialUID");
            _eventAggregator.GetEvent<InputPanelLength1ChangeEvent>().Publish(this);
            _eventAggregator.GetEvent<InputPanelLength2ChangeEvent>().Publish(this);
            _eventAggregator.GetEvent<InputPanelWidth1ChangeEvent>().Publish(this);
            _eventAggregator.GetEvent<InputPanelWidth2ChangeEvent>().Publish(this);
        }
    }
}
