/*
 * One rectangular panel of a job: its name, length (Height) and width, quantity and rotation, the
 * sheet material and four edging materials referenced by UID, and the holes, grooving and tag
 * texts. Setting MaterialUID resolves the sheet material; a change of material re-runs validation,
 * which then passes up to the parent. Raw materials, clipboard text, export rows and report
 * columns are built on demand from the current fields. Missing-material detection and replacement
 * compare each UID with the last name under which it resolved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Plugins.Panel.Validators;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelInputItem : JobInputItemBase, IJobInputItem, IDisplayItem, ICloneable
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IPanelItemClipboardText _clipboardText;
        private readonly IGeneratedMaterialBuilder _generatedMaterialBuilder;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IReportColumns _reportColumns;
        private readonly ISettingsLocalization _settings;
        private readonly IMissingEdgingMaterialsIdentifier _missingEdgingMaterialsIdentifier;
        private readonly IMissingSheetMaterialsIdentifier _missingSheetMaterialsIdentifier;
        private readonly IMaterialValueCalculator _materialValueCalculator;
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly ISettingsCsv _settingsCsv;
        private readonly IPanelDimensionValidator _panelDimensionValidator;
        private IPanelValidationCriteria _validationCriteria;
        private ISheetMaterial _material;
        private IDisplayItem _parent;
        private string _materialUID;
        private double _height;
        private double _width;
        private string _edgeLength1MaterialUID;
        private string _edgeLength2MaterialUID;
        private string _edgeWidth1MaterialUID;
        private string _edgeWidth2MaterialUID;

        /// <summary>
        /// A new panel takes its rotation and edging-thickness choice from the panel defaults.
        /// </summary>
        public PanelInputItem(string newUid, IMaterials<ISheetMaterial> sheetMaterials, IPanelItemClipboardText clipboardText,
            IGeneratedMaterialBuilder generatedMaterialBuilder, IConvertMeasurementToText convertMeasurementToText,
            IMaterials<IEdgingMaterial> edgingMaterials, IReportColumns reportColumns, ISettingsLocalization settings,
            ISettingsOptimizer settingsOptimizer, IMissingEdgingMaterialsIdentifier missingEdgingMaterialsIdentifier,
            IMissingSheetMaterialsIdentifier missingSheetMaterialsIdentifier, IInputItemPanelSettings inputItemPanelSettings,
            IMaterialValueCalculator materialValueCalculator, PanelJobInputItemFactory jobInputItemFactory,
            ISettingsInputItems settingsInputItems, ISettingsCsv settingsCsv, IPanelDimensionValidator panelDimensionValidator)
        {
            JobInputItemFactory = jobInputItemFactory;
            UID = newUid;
            _sheetMaterials = sheetMaterials;
            _edgingMaterials = edgingMaterials;
            _clipboardText = clipboardText;
            _generatedMaterialBuilder = generatedMaterialBuilder;
            _convertMeasurementToText = convertMeasurementToText;
            _reportColumns = reportColumns;
            _settings = settings;
            _missingEdgingMaterialsIdentifier = missingEdgingMaterialsIdentifier;
            _missingSheetMaterialsIdentifier = missingSheetMaterialsIdentifier;
            _materialValueCalculator = materialValueCalculator;
            _settingsInputItems = settingsInputItems;
            _settingsCsv = settingsCsv;
            _panelDimensionValidator = panelDimensionValidator;
            SetValidationCriteria(settingsOptimizer, inputItemPanelSettings);

            Quantity = 1;
            Name = string.Empty;
            ReportTags = string.Empty;
            MaterialTag = string.Empty;
            MaterialUID = string.Empty;
            LastKnownMaterialName = string.Empty;
            HolesWidth1 = HolesWidth2 = HolesLength1 = HolesLength2 = string.Empty;
            GroovingWidth1 = GroovingWidth2 = GroovingLength1 = GroovingLength2 = string.Empty;
            EdgeWidth1MaterialUID = EdgeWidth2MaterialUID = EdgeLength1MaterialUID = EdgeLength2MaterialUID = string.Empty;
            EdgingWidth1Tag = EdgingWidth2Tag = EdgingLength1Tag = EdgingLength2Tag = string.Empty;
            CanRotate = (CanRotateOptions)inputItemPanelSettings.PieceRotationType;
            IncludeEdgingThickness = inputItemPanelSettings.PieceEdgingType == 1;
        }

        public void SetValidationCriteria(ISettingsOptimizer settingsOptimizer, IInputItemPanelSettings inputItemPanelSettings)
        {
            _validationCriteria = new PanelValidationCriteriaFactory(_settings, settingsOptimizer, inputItemPanelSettings, _panelDimensionValidator, _materialValueCalculator).Create(this);
        }

        // The sizes and edges are declared before MaterialUID, so a copy made by mapping has them
        // in place when the material is set and the panel validated.
        public double Height
        {
            get { return _height; }
            set
            {
                _height = value;
                OnPropertyChanged("Height");
            }
        }

        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                OnPropertyChanged("Width");
            }
        }

        public bool IncludeEdgingThickness { get; set; }

        public string EdgeLength1MaterialUID
        {
            get { return _edgeLength1MaterialUID; }
            set
            {
                _edgeLength1MaterialUID = value;
                if (_edgingMaterials.CanGetMaterialByUID(value)) SetLastKnownMaterialLength1Name(EdgeLength1MaterialName);
            }
        }

        public string EdgeLength2MaterialUID
        {
            get { return _edgeLength2MaterialUID; }
            set
            {
                _edgeLength2MaterialUID = value;
                if (_edgingMaterials.CanGetMaterialByUID(value)) SetLastKnownMaterialLength2Name(EdgeLength2MaterialName);
            }
        }

        public string EdgeWidth1MaterialUID
        {
            get { return _edgeWidth1MaterialUID; }
            set
            {
                _edgeWidth1MaterialUID = value;
                if (_edgingMaterials.CanGetMaterialByUID(value)) SetLastKnownMaterialWidth1Name(EdgeWidth1MaterialName);
            }
        }

        public string EdgeWidth2MaterialUID
        {
            get { return _edgeWidth2MaterialUID; }
            set
            {
                _edgeWidth2MaterialUID = value;
                if (_edgingMaterials.CanGetMaterialByUID(value)) SetLastKnownMaterialWidth2Name(EdgeWidth2MaterialName);
            }
        }

        /// <summary>
        /// The name and material follow the UID; the last-known name changes only while the UID
        /// resolves, so a lost material keeps the name it was last seen under.
        /// </summary>
        public string MaterialUID
        {
            get { return _materialUID; }
            set
            {
                _materialUID = value;
                MaterialName = _sheetMaterials.GetMaterialNameByUID(value);
                SetMaterial(_sheetMaterials.TryGetMaterialByUID(value));
                if (_sheetMaterials.CanGetMaterialByUID(value)) SetLastKnownMaterialName(MaterialName);
            }
        }

        public ISheetMaterial Material
        {
            get { return _material; }
        }

        public string MaterialName { get; private set; }
        public string LastKnownMaterialName { get; private set; }
        public string LastKnownEdgingLength1MaterialName { get; private set; }
        public string LastKnownEdgingLength2MaterialName { get; private set; }
        public string LastKnownEdgingWidth1MaterialName { get; private set; }
        public string LastKnownEdgingWidth2MaterialName { get; private set; }
        public string EdgeLength1MaterialName { get { return Edging.Length1MaterialName; } }
        public string EdgeLength2MaterialName { get { return Edging.Length2MaterialName; } }
        public string EdgeWidth1MaterialName { get { return Edging.Width1MaterialName; } }
        public string EdgeWidth2MaterialName { get { return Edging.Width2MaterialName; } }
        public double EdgeLength1MaterialThickness { get { return Thickness(EdgeLength1MaterialUID); } }
        public double EdgeLength2MaterialThickness { get { return Thickness(EdgeLength2MaterialUID); } }
        public double EdgeWidth1MaterialThickness { get { return Thickness(EdgeWidth1MaterialUID); } }
        public double EdgeWidth2MaterialThickness { get { return Thickness(EdgeWidth2MaterialUID); } }

        /// <summary>
        /// The cut sizes: with the edging thickness included in the entered size, the width edges
        /// come off the length and the length edges off the width.
        /// </summary>
        public double AdjustedPanelHeight
        {
            get { return IncludeEdgingThickness ? Height - Edging.TotalEdgingWidthsThickness : Height; }
        }

        public double AdjustedPanelWidth
        {
            get { return IncludeEdgingThickness ? Width - Edging.TotalEdgingLengthsThickness : Width; }
        }

        public string HeightString { get { return _convertMeasurementToText.ConvertBaseMeasureToString(Height); } }
        public string WidthString { get { return _convertMeasurementToText.ConvertBaseMeasureToString(Width); } }
        public string Dimensions { get { return HeightString + " x " + WidthString; } }

        public string HolesWidth1 { get; set; }
        public string HolesWidth2 { get; set; }
        public string HolesLength1 { get; set; }
        public string HolesLength2 { get; set; }
        public string GroovingWidth1 { get; set; }
        public string GroovingWidth2 { get; set; }
        public string GroovingLength1 { get; set; }
        public string GroovingLength2 { get; set; }
        public string MaterialTag { get; set; }
        public string EdgingLength1Tag { get; set; }
        public string EdgingLength2Tag { get; set; }
        public string EdgingWidth1Tag { get; set; }
        public string EdgingWidth2Tag { get; set; }
        public string Note1 { get; set; }
        public string Note2 { get; set; }
        public string Note3 { get; set; }
        public string Note4 { get; set; }
        public string ImportID { get; set; }
        public string ImportParentID { get; set; }
        public string RootParentUID { get; set; }
        public IEnumerable<IPieceLayoutInfo> LayoutInfo { get; set; }
        public IJobInputItemFactory JobInputItemFactory { get; set; }
        public bool IsValid { get; private set; }

        public IDisplayItem Parent
        {
            get { return _parent; }
        }

        public Level Level
        {
            get { return Parent == null ? Level.Ungrouped : Level.Child; }
        }

        public string InputItemTypeIdentifier
        {
            get { return PanelInputItemDetails.InputUniqueKey; }
        }

        public ImageSource IconSource
        {
            get { return new BitmapImage(new Uri(Resources.JobInputItemIconBlank, UriKind.Absolute)); }
        }

        public void SetLastKnownMaterialName(string value)
        {
            LastKnownMaterialName = value;
        }

        public void SetLastKnownMaterialLength1Name(string value)
        {
            LastKnownEdgingLength1MaterialName = value;
        }

        public void SetLastKnownMaterialLength2Name(string value)
        {
            LastKnownEdgingLength2MaterialName = value;
        }

        public void SetLastKnownMaterialWidth1Name(string value)
        {
            LastKnownEdgingWidth1MaterialName = value;
        }

        public void SetLastKnownMaterialWidth2Name(string value)
        {
            LastKnownEdgingWidth2MaterialName = value;
        }

        public void Validate()
        {
            IsValid = _validationCriteria.IsValid();
            Parent?.Validate();
        }

        /// <summary>
        /// Both checks leave the message empty; only the flag carries the result.
        /// </summary>
        public bool ValidateQuantity(out string errorMessage)
        {
            errorMessage = string.Empty;
            return Quantity > 0;
        }

        public bool ValidateMaterial(out string errorMessage)
        {
            errorMessage = string.Empty;
            return Material != null;
        }

        public void Refresh()
        {
            SetMaterial(_sheetMaterials.TryGetMaterialByUID(MaterialUID));
        }

        public void SetParent(IDisplayItem parent)
        {
            _parent = parent;
            Parent?.Validate();
        }

        public IDisplayItem Copy()
        {
            return JobInputItemFactory.CreateNewItemOffExisting(this);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public IGeneratedItems CreateRawMaterialsList()
        {
            return _generatedMaterialBuilder.Build(this);
        }

        public string CreateClipboardText(int importId, int importParentId)
        {
            return _clipboardText.Create(this, importId, importParentId);
        }

        /// <summary>
        /// One row in the order of the import columns, whose library item name (column 21) a panel
        /// leaves empty. The report tags, holes and grooving hold commas, so they are quoted like
        /// the edging rows quote their tags.
        /// </summary>
        public IEnumerable<IEnumerable<object>> CreateExportItems(int importId, int importParentId)
        {
            var quote = !string.IsNullOrEmpty(_settingsCsv.QuoteChar) && _settingsCsv.ExportIncludeQuoteFields ? '\'' : '\"';
            Func<string, string> quoted = text => quote + text + quote;
            return new List<IEnumerable<object>>
            {
                new List<object>
                {
                    PanelInputItemDetails.InputUniqueKey, Name, HeightString, WidthString, Quantity.ToString(), Notes,
                    CanRotate.ToString(), MaterialName, EdgeLength1MaterialName, EdgeLength2MaterialName, EdgeWidth1MaterialName,
                    EdgeWidth2MaterialName, IncludeEdgingThickness.ToString(), Note1, Note2, Note3, Note4, Group, quoted(ReportTags),
                    importId, importParentId, string.Empty, quoted(HolesLength1), quoted(HolesLength2), quoted(HolesWidth1), quoted(HolesWidth2),
                    quoted(GroovingLength1), quoted(GroovingLength2), quoted(GroovingWidth1), quoted(GroovingWidth2), MaterialTag,
                    EdgingLength1Tag, EdgingLength2Tag, EdgingWidth1Tag, EdgingWidth2Tag
                }
            };
        }

        public IReplacementMaterialsGroupAsText GetMissingMaterials()
        {
            var materials = new ReplacementMaterialsGroupAsText();
            _missingSheetMaterialsIdentifier.GetMissingSheetMaterials(materials, LastKnownMaterialName, MaterialUID);
            _missingEdgingMaterialsIdentifier.GetMissingEdgingMaterial(materials, LastKnownEdgingLength1MaterialName, EdgeLength1MaterialUID);
            _missingEdgingMaterialsIdentifier.GetMissingEdgingMaterial(materials, LastKnownEdgingLength2MaterialName, EdgeLength2MaterialUID);
            _missingEdgingMaterialsIdentifier.GetMissingEdgingMaterial(materials, LastKnownEdgingWidth1MaterialName, EdgeWidth1MaterialUID);
            _missingEdgingMaterialsIdentifier.GetMissingEdgingMaterial(materials, LastKnownEdgingWidth2MaterialName, EdgeWidth2MaterialUID);
            return materials;
        }

        /// <summary>
        /// The sheet material, and each edge that has an edging material.
        /// </summary>
        public IReplacementMaterialsGroupAsText GetAllMaterialsGroupAsText()
        {
            var materials = new ReplacementMaterialsGroupAsText();
            materials.AddSheetMaterial(new MaterialLookup(MaterialName, MaterialUID));
            foreach (var edge in new[] { EdgeLength1MaterialUID, EdgeLength2MaterialUID, EdgeWidth1MaterialUID, EdgeWidth2MaterialUID })
            {
                if (_edgingMaterials.CanGetMaterialByUID(edge)) materials.AddEdgingMaterial(new MaterialLookup(_edgingMaterials.GetMaterialByUID(edge).Name, edge));
            }
            return materials;
        }

        /// <summary>
        /// A sheet or edge material is replaced where its UID matches and the name is the one it
        /// was last known under.
        /// </summary>
        public void ReplaceMaterialsMatchingID(string previousMaterialID, string newMaterialID, Type materialType, string originalName)
        {
            if (materialType == typeof(ISheetMaterial))
            {
                if (MaterialUID == previousMaterialID && LastKnownMaterialName == originalName) MaterialUID = newMaterialID;
                return;
            }
            if (materialType != typeof(IEdgingMaterial)) return;
            if (EdgeLength1MaterialUID == previousMaterialID && LastKnownEdgingLength1MaterialName == originalName) EdgeLength1MaterialUID = newMaterialID;
            if (EdgeLength2MaterialUID == previousMaterialID && LastKnownEdgingLength2MaterialName == originalName) EdgeLength2MaterialUID = newMaterialID;
            if (EdgeWidth1MaterialUID == previousMaterialID && LastKnownEdgingWidth1MaterialName == originalName) EdgeWidth1MaterialUID = newMaterialID;
            if (EdgeWidth2MaterialUID == previousMaterialID && LastKnownEdgingWidth2MaterialName == originalName) EdgeWidth2MaterialUID = newMaterialID;
        }

        /// <summary>
        /// Acts on the item passed in: its sheet material, or each edge, whose UID and tag match
        /// the tag's is changed to the replacement.
        /// </summary>
        public bool TryChangeMaterialByTag(IJobInputItem item, IMaterialTagWrapper tag, string replacementMaterialUid)
        {
            var panel = (PanelInputItem)item;
            var changed = false;
            if (tag.MaterialType == typeof(ISheetMaterial) && panel.MaterialUID == tag.MaterialUID && panel.MaterialTag == tag.Tag)
            {
                panel.MaterialUID = replacementMaterialUid;
                changed = true;
            }
            if (tag.MaterialType != typeof(IEdgingMaterial)) return changed;
            if (panel.EdgeLength1MaterialUID == tag.MaterialUID && panel.EdgingLength1Tag == tag.Tag) { panel.EdgeLength1MaterialUID = replacementMaterialUid; changed = true; }
            if (panel.EdgeLength2MaterialUID == tag.MaterialUID && panel.EdgingLength2Tag == tag.Tag) { panel.EdgeLength2MaterialUID = replacementMaterialUid; changed = true; }
            if (panel.EdgeWidth1MaterialUID == tag.MaterialUID && panel.EdgingWidth1Tag == tag.Tag) { panel.EdgeWidth1MaterialUID = replacementMaterialUid; changed = true; }
            if (panel.EdgeWidth2MaterialUID == tag.MaterialUID && panel.EdgingWidth2Tag == tag.Tag) { panel.EdgeWidth2MaterialUID = replacementMaterialUid; changed = true; }
            return changed;
        }

        /// <summary>
        /// The item passed in takes the replacement sizes when its size texts are the replaced
        /// ones, and its name and tag too when the mass change filters by them.
        /// </summary>
        public bool TryChangeItemSize(IJobInputItem item, ISizeReplacementWrapper replacement)
        {
            var panel = item as PanelInputItem;
            var sizes = replacement as SizeReplacementWrapper;
            if (panel == null || sizes == null) return false;
            if (panel.HeightString != sizes.Length || panel.WidthString != sizes.Width) return false;
            if (_settingsInputItems.FilterMassChangeSizesByName && panel.Name != sizes.Name) return false;
            if (_settingsInputItems.FilterMassChangeSizesByTag && panel.MaterialTag != sizes.Tag) return false;
            panel.Height = sizes.ReplacementLength;
            panel.Width = sizes.ReplacementWidth;
            return true;
        }

        public IReportColumns GetReportColumns()
        {
            _reportColumns.Clear();
            _reportColumns.Add(new ReportColumn(Resources.Code, 20, Name));
            _reportColumns.Add(new ReportColumn(Resources.Material, 30, MaterialName));
            _reportColumns.Add(new ReportColumn(Resources.Length, 10, HeightString));
            _reportColumns.Add(new ReportColumn(Resources.Width, 10, WidthString));
            _reportColumns.Add(new ReportColumn(Resources.Qty, 7, Quantity.ToString()));
            _reportColumns.Add(new ReportColumn(Resources.Notes, 43, Notes));
            return _reportColumns;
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

        /// <summary>
        /// Validation runs only when the material object changes.
        /// </summary>
        private void SetMaterial(ISheetMaterial material)
        {
            if (material == _material) return;
            _material = material;
            Validate();
            OnPropertyChanged("Material");
        }

        /// <summary>
        /// The names and thicknesses of the four edges, looked up afresh from their UIDs.
        /// </summary>
        private PanelEdging Edging
        {
            get
            {
                return new PanelEdging(_edgingMaterials)
                {
                    Length1Uid = EdgeLength1MaterialUID, Length2Uid = EdgeLength2MaterialUID,
                    Width1Uid = EdgeWidth1MaterialUID, Width2Uid = EdgeWidth2MaterialUID
                };
            }
        }

        private double Thickness(string edgingMaterialUid)
        {
            var edgingMaterial = _edgingMaterials.TryGetMaterialByUID(edgingMaterialUid);
            return edgingMaterial == null ? 0 : edgingMaterial.Thickness;
        }
    }
}
