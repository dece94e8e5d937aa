/*
 * Models one hardware line of a generated cutting job: a material reference by UID plus name,
 * quantity, notes, report tags, group and priority. Each of these raises a change notification
 * only when its value actually changes. Material, price and cost are looked up on demand from the
 * injected hardware material list, and the injected select material is returned when the UID does
 * not resolve. Setting MaterialUID refreshes the cached material name and re-raises the validation
 * notification, and quantity is checked separately from material.
 */
namespace LorlaLia.Domain.GeneratedItems
{
    using System.Diagnostics;
    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Languages.Properties;

    public class GeneratedHardwareItem : NotifyPropertyChanged, IGeneratedHardwareItem, IGeneratedItem
    {
        private string _uID;
        private string _name;
        private int _quantity;
        private string _notes;
        private string _materialNameFallBack;
        private int _priority;
        /// <summary>
        /// Every material lookup goes through this list; price and cost are never cached, so they
        /// reflect the list's state at the moment they are read.
        /// </summary>
        private readonly IMaterials<IHardwareMaterial> _materials;
        /// <summary>
        /// Material returns this whenever MaterialUID does not resolve in the material list, and
        /// its UID becomes the initial MaterialUID.
        /// </summary>
        private readonly ISelectMaterial _selectMaterial;
        private string _mMaterialUID;
        private string _mReportTags;
        private string _note1;
        private string _note2;
        private string _note3;
        private string _note4;
        private string _mGroup;
        private bool _isSelected = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _mJobInputItemUID;

        /// <summary>
        /// Both dependencies must be assigned before any property setter runs, because the
        /// MaterialUID setter reads Material, which uses both of them.
        /// </summary>
        public GeneratedHardwareItem(IMaterials<IHardwareMaterial> hardwareMaterials, ISelectMaterial selectMaterial)
        {
            _materials = hardwareMaterials;
            _selectMaterial = selectMaterial;
            Name = "";
            // A new item starts at quantity 0, so IsValid stays false until a quantity of 1 or
            // more is set.
            Quantity = 0;
            Notes = "";
            ReportTags = "";
            Note1 = "";
            Note2 = "";
            Note3 = "";
            Note4 = "";
            Group = "";
            Priority = 1;
            // _mMaterialUID is still null here, so unless the select material's UID is null this
            // setter runs fully and fills MaterialNameFallBack with the select material's name.
            MaterialUID = _selectMaterial.UID;
        }

        public string JobInputItemUID
        {
            get => _mJobInputItemUID;
            set => _mJobInputItemUID = value;
        }
        public string Group
        {
            get { return _mGroup; }
            set
            {
                if (_mGroup != value)
                {
                    _mGroup = value;
                    OnPropertyChanged("Group");
                }
            }
        }


        public string ReportTags
        {
            get { return _mReportTags; }
            set
            {
                if (_mReportTags != value)
                {
                    _mReportTags = value;
                    OnPropertyChanged("ReportTags");
                }
            }
        }


        /// <summary>
        /// Checks only that MaterialUID resolves in the material list; quantity is checked
        /// separately by IsValid and ValidateQuantity.
        /// </summary>
        public bool ItemIsValid()
        {
            if (!_materials.CanGetMaterialByUID(_mMaterialUID)) return false;
            return true;
        }


        public string UID
        {
            get { return _uID; }
            set
            {
                if (_uID != value)
                {
                    _uID = value;
                    OnPropertyChanged("UID");
                }
            }
        }
        public string MaterialTypeImage => "LorlaLia.Branding;component/Resources/Optimizer/Hardware.png";

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }


        public string Note1
        {
            get { return _note1; }
            set
            {
                if (_note1 != value)
                {
                    _note1 = value;
                    OnPropertyChanged("Note1");
                }
            }
        }


        public string Note2
        {
            get { return _note2; }
            set
            {
                if (_note2 == value) return;
                _note2 = value;
                OnPropertyChanged("Note2");
            }
        }


        public string Note3
        {
            get { return _note3; }
            set
            {
                if (_note3 == value) return;
                _note3 = value;
                OnPropertyChanged("Note3");
            }
        }


        public string Note4
        {
            get { return _note4; }
            set
            {
                if (_note4 != value)
                {
                    _note4 = value;
                    OnPropertyChanged("Note4");
                }
            }
        }


        public int Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    OnPropertyChanged("Quantity");
                    // Re-raises the validation notification so bound views re-read validity after
                    // the quantity changes.
                    Validate();
                }
            }
        }
        /// <summary>
        /// Both look up MaterialUID directly rather than through Material, so neither uses the
        /// select material when the UID is unknown.
        /// </summary>
        public decimal PricePerItem => _materials.GetMaterialByUID(MaterialUID).Price;
        public decimal CostPerItem => _materials.GetMaterialByUID(MaterialUID).Cost;


        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    _notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }


        public int Priority
        {
            get { return _priority; }
            set
            {
                if (_priority != value)
                {
                    _priority = value;
                    OnPropertyChanged("Priority");
                }
            }
        }


        public IMaterial Material
        {
            get
            {
                // For example, an item whose material UID is not in the list reports the select
                // material here.
                if (!_materials.CanGetMaterialByUID(MaterialUID)) return _selectMaterial;
                return _materials.GetMaterialByUID(MaterialUID);
            }
        }

        public string MaterialUID
        {
            get { return _mMaterialUID; }
            set
            {
                if (_mMaterialUID == value) return;
                _mMaterialUID = value;
                // This reads the getter above, so an unresolved UID stores the select material's
                // name; the null check matters only if that select material is itself null.
                if (Material != null) MaterialNameFallBack = GetMaterialName(Material);
                OnPropertyChanged("MaterialUID");
                OnPropertyChanged("Material");
                Validate();
            }
        }

        /// <summary>
        /// Turns a null material or a null name into an empty string, so this path never sets
        /// MaterialNameFallBack to null.
        /// </summary>
        private static string GetMaterialName(IMaterial material)
        {
            var result = string.Empty;
            if (material != null)
            {
                result = material.Name ?? string.Empty;
            }
            return result;
        }

        /// <summary>
        /// MaterialUID is set before Quantity, so the fallback name is refreshed first; each setter
        /// raises its own notifications, while JobInputItemUID raises none.
        /// </summary>
        public void SetMaterialDetails(string materialUID, int quantity, string jobInputItemUID, string notes)
        {
            MaterialUID = materialUID;
            Quantity = quantity;
            JobInputItemUID = jobInputItemUID;
            Notes = notes;
        }


        /// <summary>
        /// This setter has no equality check, unlike the other string properties, so it raises a
        /// notification on every assignment, including same-value ones.
        /// </summary>
        public string MaterialNameFallBack
        {
            get { return _materialNameFallBack; }
            set
            {
                _materialNameFallBack = value;
                OnPropertyChanged("MaterialNameFallBack");
            }
        }


        /// <summary>
        /// Also raises a notification on every assignment, with no equality check.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public bool IsValid
        {
            get
            {
                var isValid = ValidateQuantity(out _);
                return isValid;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone keeps the same UID and shares the
        /// material list and the select material with this item.
        /// </summary>
        public IGeneratedHardwareItem Clone()
        {
            return (IGeneratedHardwareItem)MemberwiseClone();
        }

        /// <summary>
        /// Unlike the MaterialUID setter, this does not go through GetMaterialName, so a null name
        /// is stored as null.
        /// </summary>
        public void UpdateMaterialNameFallBack()
        {
            var material = Material;
            MaterialNameFallBack = material.Name;
        }


        /// <summary>
        /// Raises a change notification for IsValid only; no value is computed here.
        /// </summary>
        public void Validate()
        {
            OnPropertyChanged("IsValid");
        }


        /// <summary>
        /// Quantity 0 or any negative value fails with the localized message; 1 and above pass with
        /// an empty message.
        /// </summary>
        public bool ValidateQuantity(out string errorMessage)
        {
            errorMessage = "";
            if (Quantity >= 1) return true;
            errorMessage = Resources.QuantityMustBe1OrMore;
            return false;
        }
    }
}
