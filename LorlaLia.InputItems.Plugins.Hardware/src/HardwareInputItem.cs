/*
 * Represents one hardware entry in a job: a code, a quantity and a hardware material referenced by
 * UID, placed in a parent display tree. Setting MaterialUID drives the rest. It resolves the name
 * and the material through the injected materials store, and a change of material re-runs
 * validation, which then passes up to the parent. Report columns, export rows, clipboard text and
 * generated raw materials are built on demand from the current fields by the injected helpers.
 * Missing-material detection and replacement compare the stored UID with the last name under which
 * that UID resolved.
 */
namespace LorlaLia.InputItems.Plugins.Hardware
{
    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using LorlaLia.Domain.Materials;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.InputItems.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using LorlaLia.Languages.Properties;

    public class HardwareInputItem : JobInputItemBase, IJobInputItem, IDisplayItem, ICloneable
    {
        private readonly IMaterials<IHardwareMaterial> _HardwareMaterials;
        private readonly IGeneratedMaterialBuilder _GeneratedMaterialBuilder;
        private readonly IHardwareItemClipboardText _HardwareItemClipboardText;
        private IHardwareMaterial _Material;
        private HardwareValidationCriteria _ValidationCriteria;
        private string _MaterialUID;
        private bool _IsValid;
        private string _MaterialName;
        private readonly IReportColumns _ReportColumns;
        private readonly IMissingHardwareMaterialsIdentifier _MissingHardwareMaterialsIdentifier;
        private HardwareItemCollectionGenerator _HardwareItemCollectionGenerator;
        private readonly ISettingsCsv _SettingsCsv;
        private readonly NameNormalizer _NameNormalizer = new NameNormalizer();

        /// <summary>
        /// Assignment order matters. The MaterialUID assignment below calls into _HardwareMaterials
        /// and may set Material, which calls Validate, so the materials store and
        /// _ValidationCriteria must already be assigned by then.
        /// </summary>
        public HardwareInputItem(string newUid, IMaterials<IHardwareMaterial> hardwareMaterials, IHardwareItemClipboardText hardwareItemClipboardClipboardText, IGeneratedMaterialBuilder generatedMaterialBuilder, IReportColumns reportColumns, IMissingHardwareMaterialsIdentifier missingHardwareMaterialsIdentifier, IJobInputItemFactory jobInputItemFactory, ISettingsCsv settingsCsv)
        {
            JobInputItemFactory = jobInputItemFactory;
            _SettingsCsv = settingsCsv;
            _HardwareItemCollectionGenerator = new HardwareItemCollectionGenerator(this, settingsCsv);

            Quantity = 1;
            ReportTags = String.Empty;

            UID = newUid;
            _HardwareMaterials = hardwareMaterials;
            _GeneratedMaterialBuilder = generatedMaterialBuilder;
            _HardwareItemClipboardText = hardwareItemClipboardClipboardText;
            _ValidationCriteria = new HardwareValidationCriteria(this);
            _ReportColumns = reportColumns;
            _MissingHardwareMaterialsIdentifier = missingHardwareMaterialsIdentifier;

            Name = String.Empty;
            MaterialUID = String.Empty;
            // Clears any name that the MaterialUID assignment above may have recorded, so a new
            // item starts with an empty last-known name.
            LastKnownMaterialName = String.Empty;
            MaterialTag = String.Empty;
        }

        /// <summary>
        /// Wraps the single row from the collection generator in a list, so the result always holds
        /// exactly one row for this item.
        /// </summary>
        public IEnumerable<IEnumerable<object>> CreateExportItems(int index, int parentId)
        {
            return new List<IEnumerable<object>>
            {
                _HardwareItemCollectionGenerator.Create(index, parentId)

            };

            
        }

        public string CreateClipboardText(int importId, int importParentId)
        {
            return _HardwareItemClipboardText.Create(this, importId, importParentId);
        }

        public void Refresh()
        {
            // Unlike the MaterialUID setter, which finds the material by its resolved name, this
            // looks it up directly by UID and leaves MaterialName and LastKnownMaterialName
            // unchanged.
            Material = _HardwareMaterials.GetMaterialByUID(MaterialUID);
        }

        public IReplacementMaterialsGroupAsText GetMissingMaterials()
        {
            var materialGroup = new ReplacementMaterialsGroupAsText();
            // The identifier fills materialGroup in place and is given both the last name under
            // which the UID resolved and the UID itself.
            _MissingHardwareMaterialsIdentifier.GetMissingHardwareMaterials(materialGroup, LastKnownMaterialName, MaterialUID);

            return materialGroup;
        }

        public IReplacementMaterialsGroupAsText GetAllMaterialsGroupAsText()
        {
            var materialGroup = new ReplacementMaterialsGroupAsText();
            materialGroup.AddHardwareMaterial(new MaterialLookup(MaterialName, MaterialUID));

            return materialGroup;
        }

        public void ReplaceMaterialsMatchingID(string previousMaterialID, string newMaterialID, Type materialType, string originalName)
        {
            // Replaces only when the UID matches, the type is hardware, and either originalName
            // equals the last known name or it is the fixed string "SMALAR". Example: with UID "A"
            // and last name "Hinge", the call ("A", "B", typeof(IHardwareMaterial), "Hinge")
            // switches to "B", while the same call with "Screw" keeps "A". The assignment goes
            // through the MaterialUID setter, so the name, material and validation are refreshed
            // as well.
            if (MaterialUID == previousMaterialID
                && materialType == typeof (IHardwareMaterial) && (LastKnownMaterialName == originalName || originalName == "SMALAR"))
            {
                MaterialUID = newMaterialID;
            }
        }

        public LorlaLia.InputItems.Interfaces.IReportColumns GetReportColumns()
        {
            // _ReportColumns is one shared instance that is cleared and refilled on every call, so
            // a collection returned earlier changes to match the latest call. The widths 20, 20, 7
            // and 53 add up to 100.
            _ReportColumns.Clear();
            _ReportColumns.Add(new ReportColumn(Resources.Code, 20, Name));
            _ReportColumns.Add(new ReportColumn(Resources.Material, 20, MaterialName));
            _ReportColumns.Add(new ReportColumn(Resources.Qty, 7, Quantity.ToString()));
            _ReportColumns.Add(new ReportColumn(Resources.Notes, 53, Notes));

            return _ReportColumns;
        }

        public IEnumerable<IReportColumns> GetLinkedPluginReportColumns()
        {
            return new List<IReportColumns>();
        }

        public void ResetOptimizationDetails()
        {
            OptimizationDetails.Reset();
            UpdateLayoutDetails(string.Empty, string.Empty);
        }

        public int Priority { get; set; }

        public bool IsSelected { get; set; }

        public string Note1 { get; set; }
        public string Note2 { get; set; }
        public string Note3 { get; set; }
        public string Note4 { get; set; }
        public string EdgingDisplay { get { return "X"; } }
        public string HolesDisplay { get; private set; }
        public string GroovingDisplay { get; private set; }

        public string MaterialUID
        {
            get { return _MaterialUID; }
            set
            {
                _MaterialUID = value;

                // The name is resolved from the UID first, and the material is then found by that
                // name, so Material depends on the name lookup rather than a direct UID lookup.
                MaterialName = _HardwareMaterials.GetMaterialNameByUID(_MaterialUID);

                Material = _HardwareMaterials.GetMaterialByName(MaterialName);
                
                // Records the name only when the UID resolves, so an unknown UID keeps the
                // previous last-known name for missing-material matching.
                UpdateLastKnownMaterialName();
            }
        }

        public void SetLastKnownMaterialName(string value)
        {
            LastKnownMaterialName = value;
        }

        public void UpdateLastKnownMaterialName()
        {
            if (_HardwareMaterials.CanGetMaterialByUID(_MaterialUID))
            {
                SetLastKnownMaterialName(_HardwareMaterials.GetMaterialNameByUID(_MaterialUID));
            }
        }

        public string MaterialName
        {
            get { return _MaterialName; }
            private set
            {
                // Skipping equal values avoids a change notification when a lookup returns the
                // same name.
                if (value == _MaterialName) return;
                _MaterialName = value;

                OnPropertyChanged("MaterialName");
            }
        }

        public string LastKnownMaterialName { get; private set; }

        public string Dimensions { get { return "X"; } }

        public void Validate()
        {
            IsValid = _ValidationCriteria.IsValid();
            if (Parent != null) Parent.Validate();
        }

        public bool ValidateMaterial(out string errorMessage)
        {
            errorMessage = "";

             // errorMessage is always empty; the result only reports whether a material object is
             // set.
             return Material != null;
        }

        public IHardwareMaterial Material
        {
            get { return _Material; }
           private set
            {
                // Validate runs only when the reference actually changes, and it runs before the
                // notification, so listeners already see the updated IsValid.
                if (value == _Material) return;
                _Material = value;
                Validate();

                OnPropertyChanged("Material");
            }
        }

        public bool TryChangeMaterialByTag(IJobInputItem item, IMaterialTagWrapper tag, string replacementMaterialUid)
        {
            var materialChanged = false;

            // Acts on the item passed in, not on this instance. It returns true whenever the UID
            // and tag match. For a HardwareInputItem, ReplaceMaterialsMatchingID also checks the
            // type and name, so true does not prove that the UID changed.
            if (item.MaterialUID == tag.MaterialUID && item.MaterialTag == tag.Tag)
            {
                materialChanged = true;
                item.ReplaceMaterialsMatchingID(item.MaterialUID, replacementMaterialUid, tag.MaterialType, tag.MaterialName);
            }

            return materialChanged;
        }

        public bool TryChangeItemSize(IJobInputItem item, ISizeReplacementWrapper replacement)
        {
            return false;
        }

        public bool ValidateQuantity(out string errorMessage)
        {
            errorMessage = string.Empty;

            // Zero and negative quantities fail; the constructor's default of 1 passes.
            return Quantity > 0;
        }

        public IJobInputItemFactory JobInputItemFactory { get; set; }

        public IEnumerable<LorlaLia.Optimize.Interfaces.IPieceLayoutInfo> LayoutInfo { get; set; }

        public bool IsValid
        {
            get { return _IsValid; }
            private set
            {
                // There is no equality check here, so every Validate call raises the IsValid
                // notification even when the value is unchanged.
                _IsValid = value;
                OnPropertyChanged("IsValid");
            }
        }

        public ImageSource IconSource
        {
            get
            {
                var uri = new Uri("pack://application:,,,/LorlaLia;component/Images/derivative.png", UriKind.Absolute);
                var bitmap = new BitmapImage(uri);
                return bitmap;
            }
        }

        public string CanRotateText
        {
            get { return ""; }
        }

        public string InputItemTypeIdentifier
        {
            get { return "Input Hardware"; }
        }

        public IGeneratedItems CreateRawMaterialsList()
        {
            return _GeneratedMaterialBuilder.Build(this);
        }

        public void AddReportTag(string reportTag)
        {
            // Tags are joined with " : ". Starting from empty, adding "A" and then "B" gives "A :
            // B".
            if(!String.IsNullOrEmpty(ReportTags)) ReportTags = ReportTags + " : ";
            ReportTags = ReportTags + reportTag;
        }

        public void RemoveReportTag(string reportTag)
        {
            // Only whole tags equal to the given tag are removed. For example, removing "B" from
            // "A : B : C" yields "A : C", and removing "A" from "A : B" yields "B".
            ReportTags = string.Join(" : ", Array.FindAll(ReportTags.Split(new[] { " : " }, StringSplitOptions.None), t => t != reportTag));
        }

        public object Clone()
        {
            // The copy is shallow: it shares the injected services with this item, while the
            // validation criteria and collection generator are rebuilt for the copy.
            var clone = (HardwareInputItem)MemberwiseClone();
            clone._ValidationCriteria = new HardwareValidationCriteria(clone);
            clone._HardwareItemCollectionGenerator = new HardwareItemCollectionGenerator(clone, _SettingsCsv);
            return clone;
        }

        public string ImportID { get; set; }
        public string ImportParentID { get; set; }
        public string NormalizedName { get { return _NameNormalizer.Normalize(Name); } }
        public string RootParentUID { get; set; }
        public IDisplayItem Parent { get; private set; }
        public Level Level { get { return Parent == null ? Level.Ungrouped : Level.Child; } }
        public string MaterialTag { get; set; }
        public void SetParent(IDisplayItem parent)
        {
            Parent = parent;
            // A null parent detaches the item, and nothing is validated.
            if (Parent != null) Parent.Validate();
        }

        public IDisplayItem Copy()
        {
            // Unlike Clone, this builds a new item through the factory from the current one.
            return JobInputItemFactory.CreateNewItemOffExisting(this);
        }
    }
}
