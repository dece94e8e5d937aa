/*
 * Represents one hardware line of a generated job and keeps it bindable. Every change to a visible
 * field goes through a setter that skips equal values and raises a property-changed notice. The
 * item holds only a material UID. Material, PricePerItem and CostPerItem look the material up in
 * the shared hardware material list each time they are read. Material falls back to the
 * select-material placeholder when the UID cannot be resolved. Changing MaterialUID or Quantity
 * also raises IsValid, so bound views re-check the item.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Domain.GeneratedItems {
    public class GeneratedHardwareItem : NotifyPropertyChanged, IGeneratedHardwareItem {
        #region Members ----------------------------------------------------------------------------------

        /// <summary>
        /// Shared hardware material list used for every lookup by UID; the item never stores a
        /// material object itself.
        /// </summary>
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        /// <summary>
        /// Placeholder material returned by Material when MaterialUID cannot be resolved; every new
        /// item starts with its UID.
        /// </summary>
        private readonly ISelectMaterial _selectMaterial;
        private string _uid;
        private string _name;
        private int _quantity;
        private string _notes;
        private int _priority;
        private string _materialNameFallBack;
        private string _materialTypeImage;
        private string _note1;
        private string _note2;
        private string _note3;
        private string _note4;
        private string _materialUID;
        private string _group;
        private bool _isSelected;
        private string _reportTags;
    
        /// <summary>
        /// Hides the backing field from the debugger's variable view; the JobInputItemUID property
        /// itself stays visible.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _jobInputItemUID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _rootParentUID;

        #endregion

        #region Property Methods -------------------------------------------------------------------------

        /// <summary>
        /// Fields are filled through the setters, so each one raises its notice. Quantity = 0
        /// raises nothing because the field already holds 0, so a new item has IsValid false until
        /// a quantity of 1 or more is set. MaterialUID is assigned last, which also stores the
        /// placeholder's name in MaterialNameFallBack and raises Material and IsValid.
        /// </summary>
        public GeneratedHardwareItem(IMaterials<IHardwareMaterial> hardwareMaterials, ISelectMaterial selectMaterial) {
            _hardwareMaterials = hardwareMaterials;
            _selectMaterial = selectMaterial;
              
            Name = "";
            Quantity = 0;
            Notes = "";
            ReportTags = "";
            Note1 = "";
            Note2 = "";
            Note3 = "";
            Note4 = "";
            Group = "";
            // Priority starts at 1 rather than the int default of 0.
            Priority = 1;
              
            MaterialUID = selectMaterial.UID;
        }

        /// <summary>
        /// Links the item to the job input item it was generated from; it is set without a change
        /// notice, unlike the bound fields.
        /// </summary>
        public string JobInputItemUID {
            get => _jobInputItemUID;
            set => _jobInputItemUID = value;
        }

        public string Group {
            get { return _group; }
            set {
                if (_group == value) return;
                _group = value;
                OnPropertyChanged("Group");
            }
        }

        public string ReportTags {
            get { return _reportTags; }
            set {
                if (_reportTags == value) return;
                _reportTags = value;
                OnPropertyChanged("ReportTags");
            }
        }

        /// <summary>
        /// Checks only that MaterialUID resolves in the hardware material list. The quantity rule
        /// is checked separately by IsValid and ValidateQuantity, so an item can pass one check and
        /// fail the other.
        /// </summary>
        public bool ItemIsValid() {
            if (!_hardwareMaterials.CanGetMaterialByUID(_materialUID))
                return false;
           
            return true;
        }

        public string UID {
            get { return _uid; }
            set {
                if (_uid == value) return;
                _uid = value;
                OnPropertyChanged("UID");
            }
        }

        public string RootParentUID {
            get => _rootParentUID;
            set => _rootParentUID = value;
        }

        /// <summary>
        /// Always returns the same icon path, whatever the material.
        /// </summary>
        public string MaterialTypeImage {
            get { return "LorlaLia;component/Images/HardwareImages/HardwareIcon.png"; }
        }

        public string Name {
            get { return _name; }
            set {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Note1 {
            get { return _note1; }
            set {
                if (_note1 == value) return;
                _note1 = value;
                OnPropertyChanged("Note1");
            }
        }

        public string Note2 {
            get { return _note2; }
            set {
                if (_note2 == value) return;
                _note2 = value;
                OnPropertyChanged("Note2");
            }
        }

        public string Note3 {
            get { return _note3; }
            set {
                if (_note3 == value) return;
                _note3 = value;
                OnPropertyChanged("Note3");
            }
        }

        public string Note4 {
            get { return _note4; }
            set {
                if (_note4 == value) return;
                _note4 = value;
                OnPropertyChanged("Note4");
            }
        }

        public int Quantity {
            get { return _quantity; }
            set {
                if (_quantity == value) return;
                _quantity = value;
                OnPropertyChanged("Quantity");
                // Raises IsValid after the Quantity notice because IsValid is derived from
                // Quantity.
                Validate();
            }
        }

        /// <summary>
        /// Looked up on every read. Unlike Material, it calls GetMaterialByUID without first
        /// checking CanGetMaterialByUID, so there is no placeholder fallback here.
        /// </summary>
        public decimal PricePerItem {
            get { return _hardwareMaterials.GetMaterialByUID(MaterialUID).Price; }
        }

        public decimal CostPerItem {
            get { return _hardwareMaterials.GetMaterialByUID(MaterialUID).Cost; }
        }

        public string Notes {
            get { return _notes; }
            set {
                if (_notes == value) return;
                _notes = value;
                OnPropertyChanged("Notes");
            }
        }
      
        public int Priority {
            get { return _priority; }
            set {
                if (_priority == value) return;
                _priority = value;
                OnPropertyChanged("Priority");
            }
        }

        /// <summary>
        /// Resolved on every read, so it follows changes to the material list. A UID the list
        /// cannot resolve yields the select-material placeholder instead.
        /// </summary>
        public IMaterial Material {
            get {
                if (!_hardwareMaterials.CanGetMaterialByUID(MaterialUID))
                    return _selectMaterial;
                return _hardwareMaterials.GetMaterialByUID(MaterialUID);
            }
        }

        public string MaterialUID {
            get { return _materialUID; }
            set {
                if (_materialUID == value) return;
                _materialUID = value;

                // The fallback name is taken before the notices go out, so a listener reacting to
                // MaterialUID already sees the new name. For an unknown UID, the placeholder's
                // name is stored.
                if (Material != null) MaterialNameFallBack = GetMaterialName(Material);
                OnPropertyChanged("MaterialUID");

                // Material is computed from MaterialUID, so its binding has to be refreshed here
                // by hand.
                OnPropertyChanged("Material");
                Validate();
            }
        }

        /// <summary>
        /// Returns an empty string for a null material or a material with no name, never null.
        /// </summary>
        private string GetMaterialName(IMaterial material) {
            string result = string.Empty;

            if (material != null) { 
                result = material.Name ?? string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Each assignment goes through its property. MaterialUID and Quantity each raise their own
        /// notices and IsValid, while JobInputItemUID changes silently.
        /// </summary>
        public void SetMaterialDetails(string materialUID, int quantity, string jobInputItemUID, string notes) {
            MaterialUID = materialUID;
            Quantity = quantity;
            JobInputItemUID = jobInputItemUID;
            Notes = notes;
        }

        /// <summary>
        /// Readable name of the last material set. It is written on every MaterialUID change and by
        /// UpdateMaterialNameFallBack, and it raises its notice even when the value is unchanged.
        /// </summary>
        public string MaterialNameFallBack{
            get { return _materialNameFallBack; }
            set {
                _materialNameFallBack = value;
                OnPropertyChanged("MaterialNameFallBack");
            } 
        }

        /// <summary>
        /// Unlike most setters here, this one raises its notice even when the value is the same.
        /// </summary>
        public bool IsSelected {
            get { return _isSelected; }
            set {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Checks only the quantity rule and discards the message; Validate raises this property's
        /// notice whenever Quantity or MaterialUID changes.
        /// </summary>
        public bool IsValid {
            get {
                string errorMessage;
                var valid = ValidateQuantity(out errorMessage);
                return valid;
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same material list and placeholder, and
        /// it keeps the same UID.
        /// </summary>
        public IGeneratedHardwareItem Clone()
        {
            return (IGeneratedHardwareItem)MemberwiseClone();
        }

        #endregion

        #region Methods ----------------------------------------------------------------------------------

        /// <summary>
        /// Re-reads the name through Material, so an unresolved UID gives the placeholder's name.
        /// </summary>
        public void UpdateMaterialNameFallBack()
        {
            var material = Material;
            MaterialNameFallBack = material.Name;
        }

        /// <summary>
        /// Only raises the IsValid notice; the actual check runs when a view reads IsValid.
        /// </summary>
        public void Validate() { 
            OnPropertyChanged("IsValid");
        }

        /// <summary>
        /// Example: Quantity 0 or -2 gives false with the localized QuantityMustBe1OrMore text,
        /// while Quantity 1 gives true and an empty message.
        /// </summary>
        public bool ValidateQuantity(out string errorMessage) {
            errorMessage = "";
            if (Quantity >= 1) return true;
            
            errorMessage = Resources.QuantityMustBe1OrMore; 
            return false;
        }
        
        #endregion
    }
}
