/*
 * Builds panel input items for a job from five sources: a blank default, a copy of another item, a
 * row of clipboard cells, a row of CSV cells placed by configurable import columns, and an XML
 * element in either the current or the legacy element naming. Every path calls the PanelInputItem
 * constructor with a fresh GUID, the same injected collaborators, this factory and one shared
 * dimension validator. Fields are then set one at a time. Material and edging names are resolved
 * to UIDs through the sheet and edging material collections. The raw names are also stored on the
 * item as last-known names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Plugins.Panel.Validators;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    /// <summary>
    /// Implements IJobInputItemFactory for panels. It keeps only collaborators captured at
    /// construction and no per-item state, so one instance can produce any number of items.
    /// </summary>
    public class PanelJobInputItemFactory : IJobInputItemFactory
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IGeneratedMaterialBuilder _generatedMaterialsBuilder;
        private readonly IPanelItemClipboardText _clipboardText;
        private readonly ISettingsLocalization _settings;
        private readonly IReportColumns _reportColumns;
        private readonly IMissingEdgingMaterialsIdentifier _missingEdgingMaterialsIdentifier;
        private readonly IMissingSheetMaterialsIdentifier _missingSheetMaterialsIdentifier;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IInputItemPanelSettings _panelSettings;
        private readonly IImportColumns _importColumns;
        private readonly IMaterialValueCalculator _materialValueCalculator;
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly ISettingsCsv _settingsCsv;
        private readonly ISheetServicesFactory _sheetServicesFactory;
        /// <summary>
        /// Created in the constructor rather than injected, and passed to every item this factory
        /// builds, so all those items share one validator instance.
        /// </summary>
        private readonly IPanelDimensionValidator _panelDimensionValidator;

        public PanelJobInputItemFactory(IMaterials<ISheetMaterial> sheetMaterials, IGeneratedMaterialBuilder generatedMaterialBuilder,
            IPanelItemClipboardText clipboardText, ISettingsLocalization settings, IConvertMeasurementToText convertMeasurementToText,
            IMaterials<IEdgingMaterial> edgingMaterials, ISettingsOptimizer settingsOptimizer, IReportColumns reportColumns,
            IMissingEdgingMaterialsIdentifier missingEdgingMaterialsIdentifier, IMissingSheetMaterialsIdentifier missingSheetMaterialsIdentifier,
            IConvertTextToMeasurement convertTextToMeasurement, IInputItemPanelSettings inputItemPanelSettings, IImportColumns importColumns,
            IMaterialValueCalculator materialValueCalculator, ISettingsInputItems settingsInputItems, ISettingsCsv settingsCsv, ISheetServicesFactory sheetServicesFactory)
        {
            _settingsCsv = settingsCsv;
            _sheetServicesFactory = sheetServicesFactory;
            // The validator is built from the same sheet services factory and material value
            // calculator that are stored on this factory, so the validator and the items work with
            // the same services.
            _panelDimensionValidator = new PanelDimensionValidator(_sheetServicesFactory, materialValueCalculator);
            _settingsInputItems = settingsInputItems;
            _panelSettings = inputItemPanelSettings;
            _importColumns = importColumns;

            _sheetMaterials = sheetMaterials;
            _generatedMaterialsBuilder = generatedMaterialBuilder;
            _clipboardText = clipboardText;
            _settings = settings;
            _edgingMaterials = edgingMaterials;
            _settingsOptimizer = settingsOptimizer;
            _reportColumns = reportColumns;
            _missingEdgingMaterialsIdentifier = missingEdgingMaterialsIdentifier;
            _missingSheetMaterialsIdentifier = missingSheetMaterialsIdentifier;
            _convertTextToMeasurement = convertTextToMeasurement;
            _panelSettings = inputItemPanelSettings;
            _convertMeasurementToText = convertMeasurementToText;
            _materialValueCalculator = materialValueCalculator;
        }

        /// <summary>
        /// Copies a panel with AutoMapper. AutoMapper first builds a new PanelInputItem through the
        /// constructor, which gives it a new GUID, and then copies the mapped properties from the
        /// original onto it. The original must be a PanelInputItem; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public IDisplayItem CopyExisting(IDisplayItem original)
        {
            // Mapper is AutoMapper's static API. Reset clears every map registered in the process
            // before these two maps are created again, so each copy rebuilds the configuration
            // from scratch.
            Mapper.Reset();
            Mapper.CreateMap<PanelInputItem, PanelInputItem>()
                .ConstructUsing(
                    (ResolutionContext c) => new PanelInputItem(Guid.NewGuid().ToString(), _sheetMaterials, _clipboardText, _generatedMaterialsBuilder,
                        _convertMeasurementToText, _edgingMaterials, _reportColumns, _settings, _settingsOptimizer,
                        _missingEdgingMaterialsIdentifier, _missingSheetMaterialsIdentifier, _panelSettings, _materialValueCalculator,
                        this, _settingsInputItems, _settingsCsv, _panelDimensionValidator));
            // Also registers a self-map for IJobInputItemOptimizationsDetails, which the mapping
            // can use for members of that type.
            Mapper.CreateMap<IJobInputItemOptimizationsDetails, IJobInputItemOptimizationsDetails>();

            var copy = Mapper.Map<PanelInputItem, PanelInputItem>((PanelInputItem) original);
            
            return copy;
        }

        /// <summary>
        /// Fills a new panel from one clipboard row by fixed cell position. Cell 0 is never read.
        /// Each field is set only when the row is long enough to contain its cell, so a short row
        /// leaves later fields at the defaults from Create. Example: a 5-cell row sets only Name,
        /// Height, Width and Quantity from cells 1 to 4.
        /// </summary>
        public IDisplayItem CreateFromClipboardString(IEnumerable<string> rowCells)
        {
            var item = (PanelInputItem)Create();
            // Reuses the sequence if it is already an array; otherwise materializes it once, so
            // the many ElementAt calls below do not enumerate the source again.
            var values = rowCells as string[] ?? rowCells.ToArray();
            var count = values.Count();
            if (count >= 2) item.Name = LorlaLiaConversion.ToString(values.ElementAt(1));
            // Cell 2 holds the length and goes into Height, the same way the CSV path feeds its
            // Length column into Height.
            if (count >= 3) item.Height = _convertTextToMeasurement.Convert(values.ElementAt(2));
            if (count >= 4) item.Width = _convertTextToMeasurement.Convert(values.ElementAt(3));
            if (count >= 5) item.Quantity = LorlaLiaConversion.ToInt32(values.ElementAt(4));
            if (count >= 6) item.Notes = LorlaLiaConversion.ToString(values.ElementAt(5));
            if (count >= 7)
            {
                CanRotateOptions parsedCanRotateValue;
                // CanRotate changes only when cell 6 parses, ignoring case, as a CanRotateOptions
                // value. Unrecognized text keeps the default instead of throwing.
                if (Enum.TryParse(values.ElementAt(6), true, out parsedCanRotateValue))
                {
                    item.CanRotate = (CanRotateOptions)Enum.Parse(typeof(CanRotateOptions), values.ElementAt(6), true);
                }
            }
            // Edging cells hold material names, which the edging collection converts to UIDs.
            if (count >= 9) item.EdgeLength1MaterialUID = _edgingMaterials.GetUIDByMaterialName(values.ElementAt(8));
            if (count >= 10) item.EdgeLength2MaterialUID = _edgingMaterials.GetUIDByMaterialName(values.ElementAt(9));
            if (count >= 11) item.EdgeWidth1MaterialUID = _edgingMaterials.GetUIDByMaterialName(values.ElementAt(10));
            if (count >= 12) item.EdgeWidth2MaterialUID = _edgingMaterials.GetUIDByMaterialName(values.ElementAt(11));
            if (count >= 13) item.IncludeEdgingThickness = LorlaLiaConversion.ToBoolean(values.ElementAt(12));
            if (count >= 14) item.Note1 = LorlaLiaConversion.ToString(values.ElementAt(13));
            if (count >= 15) item.Note2 = LorlaLiaConversion.ToString(values.ElementAt(14));
            if (count >= 16) item.Note3 = LorlaLiaConversion.ToString(values.ElementAt(15));
            if (count >= 17) item.Note4 = LorlaLiaConversion.ToString(values.ElementAt(16));
            if (count >= 18) item.Group = LorlaLiaConversion.ToString(values.ElementAt(17));
            // From cell 18 onward the cell text is stored as it is, without passing through
            // LorlaLiaConversion.
            if (count >= 19) item.ReportTags = values.ElementAt(18);
            if (count >= 20) item.ImportID = values.ElementAt(19);
            if (count >= 21) item.ImportParentID = values.ElementAt(20);
            if (count >= 22) item.HolesLength1 = values.ElementAt(21);
            if (count >= 23) item.HolesLength2 = values.ElementAt(22);
            if (count >= 24) item.HolesWidth1 = values.ElementAt(23);
            if (count >= 25) item.HolesWidth2 = values.ElementAt(24);
            if (count >= 26) item.GroovingLength1 = values.ElementAt(25);
            if (count >= 27) item.GroovingLength2 = values.ElementAt(26);
            if (count >= 28) item.GroovingWidth1 = values.ElementAt(27);
            if (count >= 29) item.GroovingWidth2 = values.ElementAt(28);
            if (count >= 30) item.MaterialTag = values.ElementAt(29);
            if (count >= 31) item.EdgingLength1Tag = values.ElementAt(30);
            if (count >= 32) item.EdgingLength2Tag = values.ElementAt(31);
            if (count >= 33) item.EdgingWidth1Tag = values.ElementAt(32);
            if (count >= 34) item.EdgingWidth2Tag = values.ElementAt(33);
            // The sheet material in cell 7 is applied after every other field, and its text is
            // also kept as the last-known material name. This path sets no last-known edging
            // names.
            if (count >= 8)
            {
                item.MaterialUID = _sheetMaterials.GetUIDByMaterialName(values.ElementAt(7));
                item.SetLastKnownMaterialName(values.ElementAt(7));
            }
            return item;
        }

        /// <summary>
        /// Fills a new panel from one CSV row. The column positions come from the configured import
        /// columns, not from fixed indexes. A column that is unmapped or lies past the end of the
        /// row reads as the empty string, except where a fallback is passed to GetImportValue.
        /// </summary>
        public IDisplayItem CreateFromCsvString(IEnumerable<string> text)
        {
            var item = (PanelInputItem) Create();
            var values = text as IList<string> ?? text.ToList();
            item.Name = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Name, values));
            item.Height = _convertTextToMeasurement.Convert(GetImportValue(ImportColumnType.Length, values));
            item.Width = _convertTextToMeasurement.Convert(GetImportValue(ImportColumnType.Width, values));
            // Quantity is parsed here but assigned only at the end of the method, after every
            // other field.
            var quantity = LorlaLiaConversion.ToInt32(GetImportValue(ImportColumnType.Quantity, values));
            item.Notes = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Notes, values));
            item.MaterialUID = _sheetMaterials.GetUIDByMaterialName(GetImportValue(ImportColumnType.Material, values));
            // The material cell text is kept as the last-known name whatever the lookup returned.
            item.SetLastKnownMaterialName(GetImportValue(ImportColumnType.Material, values));
            var lengthmaterial1 = GetImportValue(ImportColumnType.EdgingLength1, values);
            var lengthmaterial2 = GetImportValue(ImportColumnType.EdgingLength2, values);
            var widthmaterial1 = GetImportValue(ImportColumnType.EdgingWidth1, values);
            var widthmaterial2 = GetImportValue(ImportColumnType.EdgingWidth2, values);
            item.EdgeLength1MaterialUID = _edgingMaterials.GetUIDByMaterialName(lengthmaterial1);
            item.EdgeLength2MaterialUID = _edgingMaterials.GetUIDByMaterialName(lengthmaterial2);
            item.EdgeWidth1MaterialUID = _edgingMaterials.GetUIDByMaterialName(widthmaterial1);
            item.EdgeWidth2MaterialUID = _edgingMaterials.GetUIDByMaterialName(widthmaterial2);
            // The raw edging names are stored as last-known names whatever the UID lookups
            // returned.
            item.SetLastKnownMaterialLength1Name(lengthmaterial1);
            item.SetLastKnownMaterialLength2Name(lengthmaterial2);
            item.SetLastKnownMaterialWidth1Name(widthmaterial1);
            item.SetLastKnownMaterialWidth2Name(widthmaterial2);
            // When the CSV settings have no quote character, a double quote is trimmed from the
            // hole, grooving and report-tag cells. When one is set, a single quote is trimmed
            // instead. Trim removes the character only at the two ends; for example, "8;16" in
            // double quotes becomes 8;16.
            var quoteChar = string.IsNullOrEmpty(_settingsCsv.QuoteChar) ? '"' : '\'';
            item.HolesWidth1 = GetImportValue(ImportColumnType.HolesWidth1, values).Trim(quoteChar);
            item.HolesWidth2 = GetImportValue(ImportColumnType.HolesWidth2, values).Trim(quoteChar);
            item.HolesLength1 = GetImportValue(ImportColumnType.HolesLength1, values).Trim(quoteChar);
            item.HolesLength2 = GetImportValue(ImportColumnType.HolesLength2, values).Trim(quoteChar);
            item.GroovingWidth1 = GetImportValue(ImportColumnType.GroovingWidth1, values).Trim(quoteChar);
            item.GroovingWidth2 = GetImportValue(ImportColumnType.GroovingWidth2, values).Trim(quoteChar);
            item.GroovingLength1 = GetImportValue(ImportColumnType.GroovingLength1, values).Trim(quoteChar);
            item.GroovingLength2 = GetImportValue(ImportColumnType.GroovingLength2, values).Trim(quoteChar);
            // Tag cells are stored as read, with no quote trimming.
            item.MaterialTag = GetImportValue(ImportColumnType.MaterialTag, values);
            item.EdgingLength1Tag = GetImportValue(ImportColumnType.EdgingLength1Tag, values);
            item.EdgingLength2Tag = GetImportValue(ImportColumnType.EdgingLength2Tag, values);
            item.EdgingWidth1Tag = GetImportValue(ImportColumnType.EdgingWidth1Tag, values);
            item.EdgingWidth2Tag = GetImportValue(ImportColumnType.EdgingWidth2Tag, values);


            // If the IncludeEdgingThickness column is unmapped or past the end of the row, the
            // PieceEdgingType from the panel settings, formatted with the invariant culture, is
            // the text that gets converted. A mapped cell that exists but is empty still gives the
            // empty string.
            item.IncludeEdgingThickness = LorlaLiaConversion.ToBoolean(GetImportValue(ImportColumnType.IncludeEdgingThickness, values, _panelSettings.PieceEdgingType.ToString(CultureInfo.InvariantCulture)));
            item.Note1 = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Note1, values));
            item.Note2 = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Note2, values));
            item.Note3 = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Note3, values));
            item.Note4 = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Note4, values));
            item.Group = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.Group, values));
            item.ReportTags = GetImportValue(ImportColumnType.ReportTags, values).Trim(quoteChar);
            CanRotateOptions parsedCanRotateValue;
            // CanRotate changes only when the mapped cell parses, ignoring case, as a
            // CanRotateOptions value. Otherwise the default from Create stays.
            if (Enum.TryParse(GetImportValue(ImportColumnType.CanRotate, values), true, out parsedCanRotateValue))
            {
                item.CanRotate = (CanRotateOptions)Enum.Parse(typeof(CanRotateOptions), GetImportValue(ImportColumnType.CanRotate, values, _panelSettings.PieceRotationType.ToString(CultureInfo.InvariantCulture)), true);
            }
            item.ImportID = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.ImportId, values));
            item.ImportParentID = LorlaLiaConversion.ToString(GetImportValue(ImportColumnType.ParentId, values));

            item.Quantity = quantity;
            return item;
        }

        /// <summary>
        /// Finds the row position of a logical column and returns that cell. It returns
        /// returnIfBlank when the column is unmapped (index -1) or the row is too short. Example:
        /// index 12 in a 10-cell row gives 9 &lt; 12, so the fallback is returned. A present but
        /// empty cell is returned as the empty string, not the fallback.
        /// </summary>
        private string GetImportValue(ImportColumnType column, IEnumerable<string> data, string returnIfBlank = "")
        {
            var indexForCol = GetIndexForImportColumnType(column);

            // Count runs on every call, so the whole row is counted again for each field read.
            if ((data.Count() - 1) < indexForCol) return returnIfBlank;
            if (indexForCol == -1) return returnIfBlank;
            return data.ElementAt(indexForCol);
        }

        private int GetIndexForImportColumnType(ImportColumnType column)
        {
            return _importColumns.GetIndexForColumnType(column);
        }

        /// <summary>
        /// Builds a blank panel with a new GUID and the factory's shared collaborators.
        /// CopyExisting and CreateFromXmlStringInternal pass the same constructor arguments.
        /// </summary>
        public IDisplayItem Create()
        {
            return new PanelInputItem(Guid.NewGuid().ToString(), _sheetMaterials, _clipboardText, _generatedMaterialsBuilder,
                _convertMeasurementToText, _edgingMaterials, _reportColumns, _settings, _settingsOptimizer, _missingEdgingMaterialsIdentifier,
                _missingSheetMaterialsIdentifier, _panelSettings, _materialValueCalculator, this, _settingsInputItems, _settingsCsv, _panelDimensionValidator);
        }

        /// <summary>
        /// Rebuilds a panel from saved XML, attaches it to the given parent, and then restores the
        /// last-known material names. XElement.Parse throws XmlException on malformed text.
        /// </summary>
        public IDisplayItem CreateFromXmlString(string xmlString, IDisplayItem parent)
        {
            var xe = XElement.Parse(xmlString);
            var item = CreateFromXmlStringInternal(xe);
            item.SetParent(parent);
            // A name is read only when the matching UID is non-empty; otherwise the last-known
            // name becomes the empty string. A missing name element while the UID is set gives
            // null.
            var materialLastKnownName = !string.IsNullOrEmpty(item.MaterialUID) ? xe.Element(ElementNames.PANEL_MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialName(materialLastKnownName);
            var materialLength1LastKnownName = !string.IsNullOrEmpty(item.EdgeLength1MaterialUID) ? xe.Element(ElementNames.PANEL_EDGELENGTH1MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialLength1Name(materialLength1LastKnownName);
            var materialLength2LastKnownName = !string.IsNullOrEmpty(item.EdgeLength2MaterialUID) ? xe.Element(ElementNames.PANEL_EDGELENGTH2MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialLength2Name(materialLength2LastKnownName);
            var materialWidth1LastKnownName = !string.IsNullOrEmpty(item.EdgeWidth1MaterialUID) ? xe.Element(ElementNames.PANEL_EDGEWIDTH1MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialWidth1Name(materialWidth1LastKnownName);
            var materialWidth2LastKnownName = !string.IsNullOrEmpty(item.EdgeWidth2MaterialUID) ? xe.Element(ElementNames.PANEL_EDGEWIDTH2MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialWidth2Name(materialWidth2LastKnownName);
            return item;
        }

        /// <summary>
        /// Shared by the current and legacy XML readers. The UID read from the XML replaces the
        /// GUID given at construction, so a loaded panel keeps its saved identity; an absent UID
        /// element sets it to null. Elements read through ?.Value come back null when absent.
        /// Fields read with TryGetElementValue fall back to the empty string.
        /// </summary>
        private PanelInputItem CreateFromXmlStringInternal(XElement xe)
        {
            var item = new PanelInputItem(Guid.NewGuid().ToString(), _sheetMaterials, _clipboardText, _generatedMaterialsBuilder,
                _convertMeasurementToText, _edgingMaterials, _reportColumns, _settings, _settingsOptimizer,
                _missingEdgingMaterialsIdentifier, _missingSheetMaterialsIdentifier, _panelSettings, _materialValueCalculator,
                    this, _settingsInputItems, _settingsCsv, _panelDimensionValidator);
            // Called before any property is assigned, so the criteria are in place while the
            // setters below run.
            item.SetValidationCriteria(_settingsOptimizer, _panelSettings);
            //Order of properties is important here to reconstruct property dependencies in correct order
            item.UID = xe.Element(ElementNames.UID)?.Value;
            item.Name = xe.Element(ElementNames.PANEL_NAME)?.Value;
            // The serializer writes the sizes as plain numbers in the base unit, so they are read
            // back as those numbers whatever unit is active.
            item.Width = LorlaLiaConversion.ToDouble(xe.Element(ElementNames.PANEL_WIDTH)?.Value);
            item.Height = LorlaLiaConversion.ToDouble(xe.Element(ElementNames.PANEL_HEIGHT)?.Value);
            // CanRotate is the only element read without a null check. If the element is absent,
            // .Value throws NullReferenceException. Text that is neither a CanRotateOptions name
            // nor a number makes Enum.Parse throw ArgumentException.
            item.CanRotate = (CanRotateOptions) Enum.Parse(typeof(CanRotateOptions), xe.Element(ElementNames.PANEL_CANROTATE).Value, true);
            item.EdgeLength1MaterialUID = xe.Element(ElementNames.PANEL_EDGELENGTH1MATERIAL)?.Value;
            item.EdgeLength2MaterialUID = xe.Element(ElementNames.PANEL_EDGELENGTH2MATERIAL)?.Value;
            item.EdgeWidth1MaterialUID = xe.Element(ElementNames.PANEL_EDGEWIDTH1MATERIAL)?.Value;
            item.EdgeWidth2MaterialUID = xe.Element(ElementNames.PANEL_EDGEWIDTH2MATERIAL)?.Value;
            // The edging-thickness flag is converted from the element text, which is null when the
            // element is absent.
            item.IncludeEdgingThickness = LorlaLiaConversion.ToBoolean(xe.Element(ElementNames.PANEL_INCLUDEEDGINGTHICKNESS)?.Value);
            item.Notes = xe.Element(ElementNames.PANEL_NOTES)?.Value;
            item.Note1 = xe.Element(ElementNames.PANEL_NOTE1)?.Value;
            item.Note2 = xe.Element(ElementNames.PANEL_NOTE2)?.Value;
            item.Note3 = xe.Element(ElementNames.PANEL_NOTE3)?.Value;
            item.Note4 = xe.Element(ElementNames.PANEL_NOTE4)?.Value;
            item.Group = xe.Element(ElementNames.PANEL_GROUP)?.Value;  
            // Hole, grooving, tag and report-tag elements default to the empty string when absent.
            item.HolesWidth1 = TryGetElementValue(xe, ElementNames.PANEL_HOLESWIDTH1, "");
            item.HolesWidth2 = TryGetElementValue(xe, ElementNames.PANEL_HOLESWIDTH2, "");
            item.HolesLength1 = TryGetElementValue(xe, ElementNames.PANEL_HOLESLENGTH1, "");
            item.HolesLength2 = TryGetElementValue(xe, ElementNames.PANEL_HOLESLENGTH2, "");
            item.GroovingWidth1 = TryGetElementValue(xe, ElementNames.PANEL_GROOVINGWIDTH1, "");
            item.GroovingWidth2 = TryGetElementValue(xe, ElementNames.PANEL_GROOVINGWIDTH2, "");
            item.GroovingLength1 = TryGetElementValue(xe, ElementNames.PANEL_GROOVINGLENGTH1, "");
            item.GroovingLength2 = TryGetElementValue(xe, ElementNames.PANEL_GROOVINGLENGTH2, "");
            item.MaterialTag = TryGetElementValue(xe, ElementNames.PANEL_MATERIALTAG, "");
            item.EdgingLength1Tag = TryGetElementValue(xe, ElementNames.PANEL_EDGELENGTH1TAG, "");
            item.EdgingLength2Tag = TryGetElementValue(xe, ElementNames.PANEL_EDGELENGTH2TAG, "");
            item.EdgingWidth1Tag = TryGetElementValue(xe, ElementNames.PANEL_EDGEWIDTH1TAG, "");
            item.EdgingWidth2Tag = TryGetElementValue(xe, ElementNames.PANEL_EDGEWIDTH2TAG, "");
            item.ReportTags = TryGetElementValue(xe, ElementNames.PANEL_REPORTTAGS, "");
            // MaterialUID defaults to the empty string. Both XML readers test it with
            // IsNullOrEmpty before reading the saved material name.
            item.MaterialUID = TryGetElementValue(xe, ElementNames.PANEL_MATERIAL, "");
            // Quantity is assigned last. LorlaLiaConversion.ToInt32 receives null when the element
            // is absent.
            item.Quantity = LorlaLiaConversion.ToInt32(xe.Element(ElementNames.PANEL_QUANTITY)?.Value);
            return item;
        }

        /// <summary>
        /// Returns the child element's text, or defaultValue (null unless given) when that child is
        /// absent. Element searches direct children only, not deeper descendants.
        /// </summary>
        public string TryGetElementValue(XElement parentEl, string elementName, string defaultValue = null)
        {
            var el = parentEl.Element(elementName);
            return el != null ? el.Value : defaultValue;
        }

        /// <summary>
        /// Works like CreateFromXmlString for the legacy layout. The last-known names come from the
        /// LEGACY_ element names, and no parent is set on the item.
        /// </summary>
        public IDisplayItem CreateLegacyFromXmlString(string xmlString)
        {
            var xe = XElement.Parse(xmlString);
            var item = CreateFromXmlStringInternal(xe);
            // As in the current format, each legacy name is read only when its UID is non-empty;
            // otherwise the empty string is stored.
            var materialLastKnownName = !string.IsNullOrEmpty(item.MaterialUID) ? xe.Element(ElementNames.LEGACY_PANEL_MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialName(materialLastKnownName);
            var materialLength1LastKnownName = !string.IsNullOrEmpty(item.EdgeLength1MaterialUID) ? xe.Element(ElementNames.LEGACY_PANEL_EDGELENGTH1MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialLength1Name(materialLength1LastKnownName);
            var materialLength2LastKnownName = !string.IsNullOrEmpty(item.EdgeLength2MaterialUID) ? xe.Element(ElementNames.LEGACY_PANEL_EDGELENGTH2MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialLength2Name(materialLength2LastKnownName);
            var materialWidth1LastKnownName = !string.IsNullOrEmpty(item.EdgeWidth1MaterialUID) ? xe.Element(ElementNames.LEGACY_PANEL_EDGEWIDTH1MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialWidth1Name(materialWidth1LastKnownName);
            var materialWidth2LastKnownName = !string.IsNullOrEmpty(item.EdgeWidth2MaterialUID) ? xe.Element(ElementNames.LEGACY_PANEL_EDGEWIDTH2MATERIALNAME)?.Value : "";
            item.SetLastKnownMaterialWidth2Name(materialWidth2LastKnownName);
            return item;
        }

        /// <summary>
        /// Returns true when the item's type identifier equals "panel" ignoring case, so "Panel"
        /// and "PANEL" both match. It uses invariant lowercasing, so the result does not depend on
        /// the current culture.
        /// </summary>
        private static bool FilterSwap(IDisplayItem itemToCheck)
        {
            return itemToCheck.InputItemTypeIdentifier.ToLowerInvariant() == "panel";
        }

        /// <summary>
        /// For an original whose type identifier is panel, returns a blank panel from Create and
        /// copies nothing from it. Any other original goes through CopyExisting, which casts it to
        /// PanelInputItem. The UID is then replaced with a new GUID, so the result does not share
        /// the original's identity even if the mapping copied the UID across.
        /// </summary>
        public IDisplayItem CreateNewItemOffExisting(IDisplayItem original)
        {
            if (FilterSwap(original)) return Create();
            var newItem = CopyExisting(original);
            newItem.UID = Guid.NewGuid().ToString();
            return newItem;
        }
    }
}
