/*
 * Represents one edging piece as a bindable object. Each setter raises a change notification, and
 * most skip it when the value is unchanged, so bound views refresh only on real changes. The
 * material is held only as an identifier and is looked up in the edging material collection on
 * every read. When that identifier is unknown, the injected selection placeholder stands in.
 * Changes to length, quantity or material call Validate to re-announce IsValid, yet IsValid checks
 * only the quantity rule. Length changes also announce Dimensions, which the measurement converter
 * formats from Length.
 */
using System;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using System.Diagnostics; 

namespace LorlaLia.Domain.GeneratedItems
{
    public class GeneratedEdgingItem : NotifyPropertyChanged, IGeneratedEdgingItem
    {
        /// <summary>
        /// Looks up MaterialUID for both Material and ItemIsValid.
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> _materials;
        /// <summary>
        /// Placeholder material: it supplies the starting MaterialUID in the constructor and is
        /// what Material returns when the identifier cannot be resolved.
        /// </summary>
        private readonly ISelectMaterial _selectEdgingMaterial;
        private string _uid;
        private string _name;
        /// <summary>
        /// Backing field for Length.
        /// </summary>
        private double _height;
        private int _quantity;
        private string _notes;
        private int _priority;
        private string _materialUID;
        /// <summary>
        /// Holds the material name captured when MaterialUID changes or when
        /// UpdateMaterialNameFallBack runs; it is not kept in step with later renames.
        /// </summary>
        private string _materialNameFallBack;
        private string _note1;
        private string _note2;
        private string _note3;
        private string _note4;
        private bool _isSelected;
        private readonly IConvertMeasurementToText _convert;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _jobInputItemUID;

        public string JobInputItemUID
        {
            get { return _jobInputItemUID; }
            set { _jobInputItemUID = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IJobItemRespository _jobDataItemRespository;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _rootParentUID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _price;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _cost;

        private string _group;
        private string _tags;

        /// <summary>
        /// Dependencies are stored before any property is set, because the MaterialUID setter reads
        /// Material, which needs _materials and _selectEdgingMaterial. Length = 0.0 matches the
        /// field default, so it returns early with no notification. Quantity goes from 0 to 1, so
        /// it notifies and the item starts valid.
        /// </summary>
        public GeneratedEdgingItem(IMaterials<IEdgingMaterial> edgingMaterials, ISelectMaterial selectMaterial, IConvertMeasurementToText convertMeasurementToText)
        {
            _materials = edgingMaterials;
            _selectEdgingMaterial = selectMaterial;
            _convert = convertMeasurementToText;
            Name = string.Empty;
            Length = 0.0;
            Quantity = 1;
            Notes = string.Empty;
            Note1 = string.Empty;
            Note2 = string.Empty;
            Note3 = string.Empty;
            Note4 = string.Empty;
            Group = string.Empty;
            // If _materials cannot resolve the placeholder's UID, Material returns the placeholder
            // itself, and its name becomes the fallback name.
            MaterialUID = _selectEdgingMaterial.UID;
            ReportTags = string.Empty;
        }


        public string Group
        {
            get { return _group; }
            set
            {
                if (_group == value) return;
                _group = value;
                OnPropertyChanged("Group");
            }
        }

        public string ReportTags
        {
            get { return _tags; }
            set
            {
                if (_tags == value) return;
                _tags = value;
                OnPropertyChanged("ReportTags");
            }
        }

        /// <summary>
        /// Checks only that the material identifier resolves in the collection and ignores
        /// quantity, the opposite of IsValid.
        /// </summary>
        public bool ItemIsValid()
        {
            if (!_materials.CanGetMaterialByUID(MaterialUID)) return false;
            
            return true;
        }

        public IJobItemRespository ItemRespository
        {
            get { return _jobDataItemRespository; }
            private set { _jobDataItemRespository = value; }
        }

        public string UID
        {
            get { return _uid; }
            set
            {
                if (_uid == value) return;
                _uid = value;
                OnPropertyChanged("UID");
            }
        }

        public string RootParentUID
        {
            get { return _rootParentUID; }
            set { _rootParentUID = value; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string MaterialTypeImage
        {
            get { return "MaterialTypeEdging"; }
        }

        public string Note1
        {
            get { return _note1; }
            set
            {
                if (_note1 == value) return;
                _note1 = value;
                OnPropertyChanged("Note1");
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
                if (_note4 == value) return;
                _note4 = value;
                OnPropertyChanged("Note4");
            }
        }

        public double Length
        {
            get { return _height; }
            set
            {
                // Only an exact zero difference is below Double.Epsilon, so this skips just
                // identical values: 100.0 to 100.0 returns early, while 100.0 to 100.0000001
                // notifies.
                if (Math.Abs(_height - value) < Double.Epsilon) return;
                _height = value;
                OnPropertyChanged("Length");
                // Dimensions is derived from Length, so it needs its own notification to refresh.
                OnPropertyChanged("Dimensions");
                Validate();
            }
        }

        public string Dimensions
        {
            // Formatted afresh on each read; nothing is cached.
            get { return _convert.ConvertBaseMeasureToString(Length); }
        }

        public int Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity == value) return;
                _quantity = value;
                OnPropertyChanged("Quantity");
                Validate();
            }
        }

        public decimal PricePerItem
        {
            get { return _price; }
            private set { _price = value; }
        }

        public decimal CostPerItem
        {
            get { return _cost; }
            private set { _cost = value; }
        }
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes == value) return;
                _notes = value;
                OnPropertyChanged("Notes");
            }
        }

        public int Priority
        {
            get { return _priority; }
            set
            {
                if (_priority == value)
                    return;
                _priority = value;
                OnPropertyChanged("Priority");
            }
        }

        public IMaterial Material
        {
            // Looks up the material on every read, so it reflects the collection's current
            // contents; an unresolvable identifier yields the placeholder selection, not a stored
            // material.
            get { return _materials.CanGetMaterialByUID(MaterialUID) ? _materials.GetMaterialByUID(MaterialUID) : _selectEdgingMaterial; }
        }

        public string MaterialUID
        {
            get { return _materialUID; }
            set
            {
                if (_materialUID == value) return;
                _materialUID = value;
                // The name is captured at assignment time; GetMaterialName turns a null Name into
                // an empty string.
                if (Material != null) MaterialNameFallBack = GetMaterialName(Material);
                OnPropertyChanged("MaterialUID");
                // Material is computed from MaterialUID, so bindings to it must be told to
                // re-read.
                OnPropertyChanged("Material");
                Validate();
            }
        }

        private string GetMaterialName(IMaterial material)
        {
            string name = string.Empty;
            if (material != null)
            {
                name = material.Name ?? string.Empty;
            }
            return name;
        }

        public string MaterialNameFallBack
        {
            get { return _materialNameFallBack; }
            // No equality check here, so assigning the same value still raises a notification;
            // IsSelected behaves the same.
            set
            {
                _materialNameFallBack = value;
                OnPropertyChanged("MaterialNameFallBack");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Runs the quantity rule and discards its message: for example, Quantity 0 or -2 gives
        /// false, and Quantity 1 gives true.
        /// </summary>
        public bool IsValid
        {
            get
            {
                string errorMessage;
                var valid = ValidateQuantity(out errorMessage);
                return valid;
            }
        }

        public void UpdateMaterialNameFallBack()
        {
            // Unlike the MaterialUID setter, this assigns Material.Name directly, so a null name
            // is stored as null rather than an empty string.
            MaterialNameFallBack = Material.Name;
        }

        /// <summary>
        /// Computes nothing; it only raises IsValid so that bindings re-evaluate the getter.
        /// </summary>
        public void Validate()
        {
            OnPropertyChanged("IsValid");
        }

        /// <summary>
        /// On failure the out message holds the localized text; on success it is an empty string,
        /// never null.
        /// </summary>
        public bool ValidateQuantity(out string errorMessage)
        {
            errorMessage = "";
            if (Quantity < 1)
            {
                errorMessage = LorlaLia.Languages.Properties.Resources.QuantityMustBe1OrMore;
                return false;
            }
            return true;
        }
    }
}
