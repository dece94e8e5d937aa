/*
 * Represents one edging entry in a job: a length, a quantity and an edging material found through
 * the injected material list by UID. Setting the material UID looks up the material name and then
 * the material object. A change of material or length revalidates the item, and the new state is
 * passed up to any parent display item. Validation is handled by a criteria object that holds this
 * item. Raw-material lists, export rows, clipboard text, report columns and missing-material
 * groups are produced by injected services or helpers that receive this item.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Domain.Materials;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using Metadata;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingInputItem : JobInputItemBase, IJobInputItem, IDisplayItem, ICloneable
    {
        #region Instance Fields

        private readonly IGeneratedMaterialBuilder generatedMaterialBuilder;
        private readonly IConvertMeasurementToText convertMeasurement;
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;
        /// <summary>
        /// Not readonly because Clone replaces it with criteria built around the copy.
        /// </summary>
        private EdgingValidationCriteria validationCriteria;
        private readonly IEdgingItemClipboardText clipboardText;
        private double length;
        private IEdgingMaterial material;
        private string materialName;
        private string materialUid;
        private readonly IReportColumns reportColumns;
        private readonly IMissingEdgingMaterialsIdentifier missingMaterialsIdentifier;
        /// <summary>
        /// Not readonly for the same reason as validationCriteria: Clone rebuilds it for the copy.
        /// </summary>
        private EdingItemCollectionGenerator collectionGenerator;
        private readonly ISettingsCsv settingsCsv;

        #endregion

        #region Constructors

        public EdgingInputItem(string newUid, IMaterials<IEdgingMaterial> edgingMaterials,
            IEdgingItemClipboardText edgingItemClipboardText, IGeneratedMaterialBuilder generatedMaterialBuilder,
            IConvertMeasurementToText convertMeasurementToText, IReportColumns reportColumns,
            IMissingEdgingMaterialsIdentifier missingEdgingMaterialsIdentifier, IJobInputItemFactory jobInputItemFactory, ISettingsCsv settingsCsv)
        {
            // Copy depends on this factory, so it has to be set before Copy is called.
            JobInputItemFactory = jobInputItemFactory;

            // A default of 1 means ValidateQuantity passes before any quantity is entered.
            Quantity = 1;
            ReportTags = string.Empty;

            this.UID = newUid;
            this.edgingMaterials = edgingMaterials;
            this.generatedMaterialBuilder = generatedMaterialBuilder;
            this.convertMeasurement = convertMeasurementToText;
            this.clipboardText = edgingItemClipboardText;

            // Built before MaterialUID is assigned below, because that setter can reach Validate
            // through the Material setter, and Validate uses these criteria.
            validationCriteria = new EdgingValidationCriteria(this);

            // Set before MaterialUID, whose setter replaces this value only when the UID can be
            // resolved.
            this.LastKnownMaterialName = "";

            MaterialUID = string.Empty;
            this.Name = string.Empty;

            this.MaterialTag = string.Empty;

            this.reportColumns = reportColumns;
            this.missingMaterialsIdentifier = missingEdgingMaterialsIdentifier;

            this.settingsCsv = settingsCsv;
            // The generator needs settingsCsv, so it is created after that field is stored.
            collectionGenerator = new EdingItemCollectionGenerator(this, settingsCsv);
        }

        #endregion

        #region Instance Properties

        public int Priority { get; set; }        

        #endregion

        #region Public Properties

        public System.Windows.Media.ImageSource IconSource
        {
            get 
            {
                // Each read builds a new BitmapImage from the resource URI; nothing is cached.
                Uri iconUri = new Uri(Languages.Properties.Resources.JobInputItemIconBlank, UriKind.Absolute);

                return new BitmapImage(iconUri); 
            }
        }

        public string CanRotateText
        {
            get { return ""; }
        }

        public IEnumerable<IPieceLayoutInfo> LayoutInfo { get; set; }

        public bool IsValid { get; private set; }

        public bool IsSelected { get; set; }

        public string Note1 { get; set; }

        public string Note2 { get; set; }

        public string Note3 { get; set; }

        public string Note4 { get; set; }

        public string Dimensions
        {
            // The length is formatted through LengthString and prefixed with "Edging ".
            get { return string.Format("Edging {0}", LengthString); }
        }

        public string EdgingDisplay { get; private set; }
        public string HolesDisplay { get; private set; }
        public string GroovingDisplay { get; private set; }

        public IEdgingMaterial Material 
        {
            get
            {
                return material;
            }
            private set
            {
                // Setting the same reference again does nothing, so no revalidation and no change
                // notification happen.
                if (value == material)
                {
                    return;
                }

                material = value;

                Validate();

                OnPropertyChanged("Material");
            }
        }

        /// <summary>
        /// Its setter is private and only MaterialUID assigns it, so the name follows the UID
        /// lookup. It is not validated.
        /// </summary>
        public string MaterialName 
        {
            get
            {
                return materialName;
            }
            private set
            {
                if (value == materialName)
                {
                    return;
                }

                materialName = value;

                OnPropertyChanged("MaterialName");
            }
        }

        public double Length
        {
            get { return length; }
            // Every assignment revalidates, even when the value is unchanged, and no property
            // change is raised.
            set 
            { 
                length = value;
                Validate();
            }
        }

        /// <summary>
        /// Keeps the name from the last UID that resolved. It survives when the material later
        /// disappears, so replacement and missing-material lookups can still match on that name.
        /// </summary>
        public string LastKnownMaterialName { get; private set; }

        public IJobInputItemFactory JobInputItemFactory { get; set; }

        #endregion

        #region Public Methods

        public string MaterialUID
        {
            get
            {
                return materialUid;
            }
            // The order matters. The name is looked up by UID, and then the material is looked up
            // by that name instead of by UID, so Material is set only if the name resolves as
            // well.
            set
            {
                materialUid = value;
                MaterialName = edgingMaterials.GetMaterialNameByUID(materialUid);
                Material = edgingMaterials.GetMaterialByName(MaterialName);
                UpdateLastKnownMaterialName();
            }
        }

        public void UpdateLastKnownMaterialName()
        {
            // When the UID cannot be resolved, the earlier name is kept and not cleared.
            if (edgingMaterials.CanGetMaterialByUID(materialUid))
            {
                SetLastKnownMaterialName(edgingMaterials.GetMaterialNameByUID(materialUid));   
            }
        }

        public void SetLastKnownMaterialName(string value)
        {
            LastKnownMaterialName = value;   
        }

        /// <summary>
        /// The parent is revalidated after IsValid changes, so a group's state follows its
        /// children. With no parent, only this item is updated.
        /// </summary>
        public void Validate()
        {
            IsValid = validationCriteria.IsValid();

            var displayItem = Parent;
            displayItem?.Validate();
        }

        public bool ValidateMaterial(out string errorMessage)
        {
            // No message is ever produced; the result depends only on whether a material is set.
            errorMessage = "";

            return (Material != null);
        }

        /// <summary>
        /// Length is kept in the base measure and converted to display text on every read.
        /// </summary>
        public string LengthString { get { return convertMeasurement.ConvertBaseMeasureToString(Length); } }

        public bool ValidateLength(out string errorMessage)
        {
            errorMessage = string.Empty;
            return (Length > 0);
        }

        public bool ValidateQuantity(out string errorMessage)
        {
            errorMessage = string.Empty;
            return (Quantity > 0);
        }

        public void ReplaceMaterialsMatchingID(string originalUID, string newMaterialID, Type materialType, string originalName)
        {
            // All three must hold. The UID has to match, the type has to be exactly
            // IEdgingMaterial, because typeof comparison does not match concrete types, and the
            // original name has to equal the last known name or the string ResourceNames returns
            // for 1.
            bool matches = MaterialUID == originalUID
                && materialType == typeof(IEdgingMaterial)
                && (LastKnownMaterialName == originalName || originalName == ResourceNames.GetString(1));

            if (matches)
            {
                // Going through MaterialUID resolves the name and the material again and updates
                // the last known name.
                MaterialUID = newMaterialID;
            }
        }

        public void Refresh()
        {
            // Resolves by UID directly and leaves MaterialName and LastKnownMaterialName
            // unchanged.
            Material = edgingMaterials.GetMaterialByUID(MaterialUID);
        }

        /// <summary>
        /// Works on the given item, which need not be this one. It returns true whenever the UID
        /// and tag match, even if the replacement inside then rejects the type or the name.
        /// </summary>
        public bool TryChangeMaterialByTag(IJobInputItem item, IMaterialTagWrapper tag, string replacementMaterialUid)
        {
            bool changed = false;

            if (item.MaterialUID == tag.MaterialUID && item.MaterialTag == tag.Tag)
            {
                changed = true;
                item.ReplaceMaterialsMatchingID(item.MaterialUID, replacementMaterialUid, tag.MaterialType, tag.MaterialName);
            }

            return changed;
        }

        public bool TryChangeItemSize(IJobInputItem item, ISizeReplacementWrapper replacement)
        {            
            // Edging items do not take size replacements, so this always reports no change.
            return false;
        }

        public string InputItemTypeIdentifier
        {
            get { return EdgingInputItemDetails.InputUniqueKey; }
        }

        public IGeneratedItems CreateRawMaterialsList()
        {
            var result = generatedMaterialBuilder.Build(this);
            return result;
        }

        public IEnumerable<IEnumerable<object>> CreateExportItems(int index, int parentId)
        {
            // Produces exactly one export row for this item, wrapped in a single-element list.
            return new List<IEnumerable<object>> { collectionGenerator.Create(index, parentId) };
        }

        public void SetParent(IDisplayItem parent)
        {
            // Attaching to a parent revalidates it straight away, so its state includes this item.
            // A null parent is allowed and makes Level report Ungrouped.
            Parent = parent;
            // The parent is revalidated as soon as it is attached, so its state includes this
            // item.
            Parent?.Validate();
        }

        public IDisplayItem Copy()
        {
            // The factory builds the copy from this item; this path is separate from Clone.
            return JobInputItemFactory.CreateNewItemOffExisting(this);
        }

        public string CreateClipboardText(int importId, int importParentId)
        {
            var result = clipboardText.Create(this, importId, importParentId);
            return result;
        }

        public IReplacementMaterialsGroupAsText GetMissingMaterials()
        {
            var materials = new ReplacementMaterialsGroupAsText();
            // The identifier fills the new group based on the last known name and the current UID.
            missingMaterialsIdentifier.GetMissingEdgingMaterial(materials, LastKnownMaterialName, MaterialUID);

            return materials;
        }

        public void AddReportTag(string reportTag)
        {
            // Tags are separated by semicolons. For example, adding "A" to "" gives "A", and then
            // adding "B" gives "A;B". Duplicates are not checked.
            if (!string.IsNullOrEmpty(ReportTags))
                ReportTags += ";";
            ReportTags += reportTag;
        }

        public void RemoveReportTag(string reportTag)
        {
            // Only whole tags equal to the given tag are removed. For example, removing "B" from
            // "A;B;C" leaves "A;C", and removing "A" from "A;B" leaves "B".
            ReportTags = string.Join(";", Array.FindAll(ReportTags.Split(';'), t => t != reportTag));
        }

        public IReplacementMaterialsGroupAsText GetAllMaterialsGroupAsText()
        {
            var materials = new ReplacementMaterialsGroupAsText();
            // The group holds a single entry made from the current material name and UID.
            materials.AddEdgingMaterial(new MaterialLookup(MaterialName, MaterialUID));

            return materials;
        }

        public IReportColumns GetReportColumns()
        {
            // The same injected collection is cleared and refilled on each call, so a reference
            // returned earlier changes too. The widths 20, 30, 10, 7 and 53 add up to 120.
            reportColumns.Clear();

            reportColumns.Add(new ReportColumn(Resources.Code, 20, Name));
            reportColumns.Add(new ReportColumn(Resources.Material, 30, MaterialName));
            reportColumns.Add(new ReportColumn(Resources.Length, 10, LengthString));
            reportColumns.Add(new ReportColumn(Resources.Qty, 7, Quantity.ToString()));
            reportColumns.Add(new ReportColumn(Resources.Notes, 53, Notes));

            return reportColumns;
        }

        public IEnumerable<IReportColumns> GetLinkedPluginReportColumns()
        {
            // Edging has no linked plugins, so the list is always empty.
            return new List<IReportColumns>();
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Injected services are shared with this instance,
        /// while the validation criteria and the collection generator are rebuilt around the copy.
        /// </summary>
        public object Clone()
        {
            var clone = (EdgingInputItem)MemberwiseClone();
            // Without this, the copy's criteria would still validate the original item. Parent and
            // LayoutInfo stay shared with the original.
            clone.validationCriteria = new EdgingValidationCriteria(clone);
            clone.collectionGenerator = new EdingItemCollectionGenerator(clone, settingsCsv);
            return clone;
        }        

        public void ResetOptimizationDetails()
        {
            OptimizationDetails.Reset();
            // Empty strings clear the layout details after the optimization state is reset.
            UpdateLayoutDetails("", "");
        }

        public string ImportID { get; set; }

        public string ImportParentID { get; set; }

        public string NormalizedName
        {
            get
            {
                // A new normalizer is created on each read, and nothing is cached.
                var normalizedName = new NameNormalizer().Normalize(Name);
                return normalizedName;
            }
        }

        public string RootParentUID { get; set; }

        /// <summary>
        /// Only SetParent assigns this, which ensures the parent is revalidated when attached.
        /// </summary>
        public IDisplayItem Parent { get; private set; }
        
        public Level Level
        {
            // An item with no parent is treated as ungrouped.
            get { return Parent == null ? Level.Ungrouped : Level.Child; }
        }

        public string MaterialTag { get; set; }

        #endregion
    }
}
