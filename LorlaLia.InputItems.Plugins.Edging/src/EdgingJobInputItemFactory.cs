/*
 * Builds EdgingInputItem objects from five sources: a blank item, an AutoMapper copy of an
 * existing item, a clipboard row read by fixed column positions, a CSV row read through the
 * positions configured in importColumns, and an XML element in the current or legacy layout. Every
 * item is constructed with a new GUID and the same nine injected services, including this factory
 * itself. Text imports resolve the material UID from a name with
 * edgingMaterials.GetUIDByMaterialName. XML imports read the UID directly. In all cases the
 * material name is kept through SetLastKnownMaterialName.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AutoMapper;

    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.InputItems.Interfaces;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Services;
    using LorlaLia.Settings.Interfaces;

    using System.Xml.Linq;

    /// <summary>
    /// Creates edging input items.
    /// </summary>
    public class EdgingJobInputItemFactory : IJobInputItemFactory
    {
        /// <summary>
        /// The edging materials
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;

        /// <summary>
        /// The MaterialBuilder
        /// </summary>
        private readonly IGeneratedMaterialBuilder generatedMaterialBuilder;

        /// <summary>
        /// The edging clipboard clipboardText
        /// </summary>
        private readonly IEdgingItemClipboardText edgingClipboardText;

        /// <summary>
        /// The measurement to clipboard ClipboardText Converter
        /// </summary>
        private readonly IConvertMeasurementToText measurementConverter;

        /// <summary>
        /// The report columns
        /// </summary>
        private readonly IReportColumns reportColumns;

        /// <summary>
        /// The missing material identifier
        /// </summary>
        private readonly IMissingEdgingMaterialsIdentifier missingMaterialIdentifier;

        /// <summary>
        /// The clipboard ClipboardText to Measurement Converter
        /// </summary>
        private readonly IConvertTextToMeasurement measurementParser;

        /// <summary>
        /// The import columns.
        /// </summary>
        private readonly IImportColumns importColumns;

        /// <summary>
        /// The settings CSV.
        /// </summary>
        private readonly ISettingsCsv settingsCsv;

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgingJobInputItemFactory"/> class.
        /// </summary>
        /// <param name="edgingMaterials">The edging materials.</param>
        /// <param name="generatedMaterialBuilder">The generated material builder.</param>
        /// <param name="edgingItemClipboardClipboardText">The edging item clipboard ClipboardText.</param>
        /// <param name="convertMeasurementToText">The convert measurement to ClipboardText.</param>
        /// <param name="reportColumns">The report columns.</param>
        /// <param name="missingEdgingMaterialsIdentifier">The missing edging materials identifier.</param>
        /// <param name="convertTextToMeasurement">The convert ClipboardText to measurement.</param>
        /// <param name="importColumns">
        /// The import columns.
        /// </param>
        /// <param name="settingsCsv">
        /// The settings CSV.
        /// </param>
        public EdgingJobInputItemFactory(
            IMaterials<IEdgingMaterial> edgingMaterials,
            IGeneratedMaterialBuilder generatedMaterialBuilder,
            IEdgingItemClipboardText edgingItemClipboardClipboardText,
            IConvertMeasurementToText convertMeasurementToText,
            IReportColumns reportColumns,
            IMissingEdgingMaterialsIdentifier missingEdgingMaterialsIdentifier,
            IConvertTextToMeasurement convertTextToMeasurement,
            IImportColumns importColumns,
            ISettingsCsv settingsCsv)
        {
            // Every dependency is kept so it can be handed on to each EdgingInputItem built here;
            // only edgingMaterials, measurementParser, importColumns and settingsCsv are also used
            // directly by the factory.
            this.settingsCsv = settingsCsv;
            this.importColumns = importColumns;
            this.edgingMaterials = edgingMaterials;
            this.generatedMaterialBuilder = generatedMaterialBuilder;
            this.edgingClipboardText = edgingItemClipboardClipboardText;
            this.measurementConverter = convertMeasurementToText;
            this.reportColumns = reportColumns;
            this.missingMaterialIdentifier = missingEdgingMaterialsIdentifier;
            this.measurementParser = convertTextToMeasurement;
        }

        /// <summary>
        /// Determines whether [is input item factory for panel input item] [the specified input item type identifier].
        /// </summary>
        /// <param name="displayItem">The display item.</param>
        /// <returns>
        /// <c>true</c> if [is input item factory for edging input item] [the specified input item type identifier]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsInputItemFactoryForEdgingInputItem(IDisplayItem displayItem)
        {
            // The identifier is lowered with the invariant culture, so "Edging_Input" matches as
            // well; a null identifier would throw here.
            return displayItem.InputItemTypeIdentifier.ToLowerInvariant() == "edging_input";
        }

        /// <summary>
        /// Copies the existing.
        /// </summary>
        /// <param name="original">The original.</param>
        /// <returns>
        /// IDisplayItem.
        /// </returns>
        public IDisplayItem CopyExisting(IDisplayItem original)
        {
            // Mapper is AutoMapper's static configuration, so this clears every map registered in
            // the process before the two maps for the copy are registered again, and each call to
            // CopyExisting repeats that work.
            Mapper.Reset();
            // ConstructUsing makes AutoMapper build the destination through the full constructor,
            // with a new GUID and this factory's services, instead of needing a parameterless
            // constructor; mapping then copies the original's property values onto it.
            Mapper.CreateMap<EdgingInputItem, EdgingInputItem>().ConstructUsing(
                (ResolutionContext o) =>
                new EdgingInputItem(
                    Guid.NewGuid().ToString(),
                    this.edgingMaterials,
                    this.edgingClipboardText,
                    this.generatedMaterialBuilder,
                    this.measurementConverter,
                    this.reportColumns,
                    this.missingMaterialIdentifier,
                    this,
                    this.settingsCsv));
            // Registers a same-type map for IJobInputItemOptimizationsDetails so values of that
            // type can be mapped during the copy.
            Mapper.CreateMap<IJobInputItemOptimizationsDetails, IJobInputItemOptimizationsDetails>();
            // The cast throws InvalidCastException if original is not an EdgingInputItem.
            var displayItem = Mapper.Map<EdgingInputItem, EdgingInputItem>((EdgingInputItem)original);
            return displayItem;
        }

        /// <summary>
        /// Creates from clipboard string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>IDisplayItem.</returns>
        public IDisplayItem CreateFromClipboardString(IEnumerable<string> text)
        {
            return this.ParseClipboardString(text);
        }

        /// <summary>
        /// Parses the clipboard string.
        /// </summary>
        /// <param name="clipboardText">The clipboard columns.</param>
        /// <returns>IDisplayItem.</returns>
        private IDisplayItem ParseClipboardString(IEnumerable<string> clipboardText)
        {
            var columns = clipboardText;

            // Starting from a blank item means any column the row lacks keeps the constructor's
            // default.
            var item = (EdgingInputItem)this.Create();

            // Columns are read by fixed position: 1 name, 2 length, 4 quantity, 5 notes, 7
            // material, 13 to 16 notes one to four, 17 group, 18 report tags, 19 and 20 import
            // IDs, 29 material tag; positions 0, 3, 6 and 8 to 12 are ignored. Each guard needs
            // Count() to be at least the index plus one, so a 6-column row sets only name, length,
            // quantity and notes.
            if (columns.Count() >= 2)
            {
                item.Name = LorlaLiaConversion.ToString(columns.ElementAt(1));
            }

            if (columns.Count() >= 3)
            {
                item.Length = this.measurementParser.Convert(columns.ElementAt(2));
            }

            if (columns.Count() >= 5)
            {
                item.Quantity = LorlaLiaConversion.ToInt32(columns.ElementAt(4));
            }

            if (columns.Count() >= 6)
            {
                item.Notes = LorlaLiaConversion.ToString(columns.ElementAt(5));
            }

            if (columns.Count() >= 14)
            {
                item.Note1 = LorlaLiaConversion.ToString(columns.ElementAt(13));
            }

            if (columns.Count() >= 15)
            {
                item.Note2 = LorlaLiaConversion.ToString(columns.ElementAt(14));
            }

            if (columns.Count() >= 16)
            {
                item.Note3 = LorlaLiaConversion.ToString(columns.ElementAt(15));
            }

            if (columns.Count() >= 17)
            {
                item.Note4 = LorlaLiaConversion.ToString(columns.ElementAt(16));
            }

            if (columns.Count() >= 18)
            {
                item.Group = LorlaLiaConversion.ToString(columns.ElementAt(17));
            }

            if (columns.Count() >= 19)
            {
                item.ReportTags = LorlaLiaConversion.ToString(columns.ElementAt(18));
            }

            if (columns.Count() >= 20)
            {
                // ImportID and ImportParentID are taken as raw text, without passing through
                // LorlaLiaConversion.ToString.
                item.ImportID = columns.ElementAt(19);
            }

            if (columns.Count() >= 21)
            {
                item.ImportParentID = columns.ElementAt(20);
            }

            if (columns.Count() >= 30)
            {
                item.MaterialTag = columns.ElementAt(29);
            }

            // Material is handled last: the text at position 7 is both looked up to a UID and
            // stored as the last known material name.
            if (columns.Count() >= 8)
            {
                item.MaterialUID = this.edgingMaterials.GetUIDByMaterialName(columns.ElementAt(7));
                item.SetLastKnownMaterialName(columns.ElementAt(7));
            }

            return item;
        }

        /// <summary>
        /// Gets the value or null if index is out of range.
        /// </summary>
        /// <param name="importColumn">The import column.</param>
        /// <param name="inputItems">The input items.</param>
        /// <param name="defaultValue">
        /// The default value.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetValueOrDefaultIfIndexOutOfRange(
            ImportColumnType importColumn,
            IEnumerable<string> inputItems,
            string defaultValue)
        {
            // importColumns maps a column type to its position in the row; -1 is treated as not
            // configured.
            var index = this.GetIndexForImportColumn(importColumn);
            // Example: with 4 values Count() - 1 is 3, so an index of 5 returns defaultValue
            // instead of letting ElementAt throw, while an index of 2 returns the third value.
            if (inputItems.Count() - 1 < index)
            {
                return defaultValue;
            }

            // With a non-empty row, -1 passes the range check above, so it is caught here.
            return index == -1 ? defaultValue : inputItems.ElementAt(index);
        }

        /// <summary>
        /// Gets the index for import column.
        /// </summary>
        /// <param name="importColumn">
        /// The import column.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetIndexForImportColumn(ImportColumnType importColumn)
        {
            return this.importColumns.GetIndexForColumnType(importColumn);
        }

        /// <summary>
        /// Creates from csv string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>IDisplayItem.</returns>
        public IDisplayItem CreateFromCsvString(IEnumerable<string> text)
        {
            var targetQuoteChar = string.IsNullOrEmpty(this.settingsCsv.QuoteChar) ? '"' : '\'';

            // Materialises the row once so the many Count() and ElementAt() calls below do not
            // re-enumerate a lazy sequence.
            var inputItems = (text as IList<string>) ?? text.ToList();

            var item = (EdgingInputItem)this.Create();

            // Missing or unconfigured columns fall back to the default passed in: empty text for
            // names, notes, tags and IDs, "0" for quantity and length.
            item.Name = LorlaLiaConversion.ToString(
                this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Name, inputItems, ""));

            // Quantity is parsed here but only assigned to the item at the end of the method.
            var quantity = LorlaLiaConversion.ToInt32(
                this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Quantity, inputItems, "0"));
            item.Length =
                this.measurementParser.Convert(
                    this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Length, inputItems, "0"));
            item.Notes = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Notes, inputItems, ""));
            // Material_Code is read twice, once to look up the UID and once to keep as the last
            // known material name.
            item.MaterialUID =
                this.edgingMaterials.GetUIDByMaterialName(
                    this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Material, inputItems, ""));
            item.SetLastKnownMaterialName(
                this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Material, inputItems, ""));

            item.Note1 = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Note1, inputItems, ""));
            item.Note2 = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Note2, inputItems, ""));
            item.Note3 = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Note3, inputItems, ""));
            item.Note4 = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Note4, inputItems, ""));

            item.Group = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.Group, inputItems, ""));

            // Report tags are the only value with quote characters trimmed from both ends.
            item.ReportTags = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.ReportTags, inputItems, "")).Trim(new[] { targetQuoteChar });

            item.ImportID = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.ImportId, inputItems, ""));
            item.ImportParentID = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.ParentId, inputItems, ""));

            item.MaterialTag = LorlaLiaConversion.ToString(this.GetValueOrDefaultIfIndexOutOfRange(ImportColumnType.MaterialTag, inputItems, ""));

            item.Quantity = quantity;
            
            return item;
        }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>IDisplayItem.</returns>
        public IDisplayItem Create()
        {
            // Every new item gets a fresh GUID as its UID, and this factory is passed in alongside
            // the other services.
            return new EdgingInputItem(
                Guid.NewGuid().ToString(),
                this.edgingMaterials,
                this.edgingClipboardText,
                this.generatedMaterialBuilder,
                this.measurementConverter,
                this.reportColumns,
                this.missingMaterialIdentifier,
                this,
                this.settingsCsv);
        }

        /// <summary>
        /// Creates from XML string.
        /// </summary>
        /// <param name="xmlString">The item string.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>IDisplayItem.</returns>
        public IDisplayItem CreateFromXmlString(string xmlString, IDisplayItem parent)
        {
            // XElement.Parse throws XmlException on malformed text.
            var doc = XElement.Parse(xmlString);
            var edgingInputItem = new EdgingInputItem(
                Guid.NewGuid().ToString(),
                this.edgingMaterials,
                this.edgingClipboardText,
                this.generatedMaterialBuilder,
                this.measurementConverter,
                this.reportColumns,
                this.missingMaterialIdentifier,
                this,
                this.settingsCsv);

            // The parent is set before the fields are filled in from the XML.
            edgingInputItem.SetParent(parent);
            // The stored UID replaces the constructor's GUID so the item keeps its saved identity.
            // Element(...).Value throws NullReferenceException when an element is absent, so every
            // element read this way must exist.
            edgingInputItem.UID = doc.Element(XmlElementName.UniqueID).Value;
            edgingInputItem.Name = doc.Element(XmlElementName.Name).Value;
            // The serializer writes the length as a plain number in the base unit, so it is read
            // back as that number whatever unit is active.
            edgingInputItem.Length = LorlaLiaConversion.ToDouble(doc.Element(XmlElementName.Length).Value);
            edgingInputItem.Notes = doc.Element(XmlElementName.Notes).Value;
            edgingInputItem.Note1 = doc.Element(XmlElementName.Note1).Value;
            edgingInputItem.Note2 = doc.Element(XmlElementName.Note2).Value;
            edgingInputItem.Note3 = doc.Element(XmlElementName.Note3).Value;
            edgingInputItem.Note4 = doc.Element(XmlElementName.Note4).Value;
            edgingInputItem.Group = doc.Element(XmlElementName.Group).Value;
            edgingInputItem.ReportTags = doc.Element(XmlElementName.ReportTags).Value;
            edgingInputItem.MaterialUID = doc.Element(XmlElementName.MaterialUniqueID).Value;
            // MaterialTag is the only element that may be absent; it then defaults to empty text.
            edgingInputItem.MaterialTag = TryGetElementValue(doc, XmlElementName.MaterialTag, "");
            edgingInputItem.Quantity = LorlaLiaConversion.ToInt32(doc.Element(XmlElementName.Quantity).Value);
            // MaterialName is read only when a material UID is present, so an item without
            // material needs no MaterialName element and gets an empty last known name.
            var materialName = !string.IsNullOrEmpty(edgingInputItem.MaterialUID) ? doc.Element(XmlElementName.MaterialName).Value : "";
            edgingInputItem.SetLastKnownMaterialName(materialName);
            return edgingInputItem;
        }

        /// <summary>
        /// The parent el.
        /// </summary>
        /// <param name="parentEl">
        /// The parent el.
        /// </param>
        /// <param name="elementName">
        /// The element name.
        /// </param>
        /// <param name="defaultValue">
        /// The default value.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string TryGetElementValue(XElement parentEl, string elementName, string defaultValue = null)
        {
            // Element returns null when no direct child has that name; that case yields
            // defaultValue, which is null when none is given.
            var elementToLookup = parentEl.Element(elementName);
            if (elementToLookup != null)
            {
                return elementToLookup.Value;
            }

            return defaultValue;
        }

        /// <summary>
        /// The create from service xml string.
        /// </summary>
        /// <param name="xmlString">
        /// The xml string.
        /// </param>
        /// <param name="materialCode">
        /// The material code.
        /// </param>
        /// <returns>
        /// The <see cref="IDisplayItem"/>.
        /// </returns>
        public IDisplayItem CreateFromServiceXmlString(string xmlString, string materialCode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The create legacy from xml string.
        /// </summary>
        /// <param name="xmlString">
        /// The xml string.
        /// </param>
        /// <returns>
        /// The <see cref="IDisplayItem"/>.
        /// </returns>
        public IDisplayItem CreateLegacyFromXmlString(string xmlString)
        {
            // The legacy layout differs from the current one: length and material name come from
            // m_Length and m_cMaterial, no parent is set and no MaterialTag is read; the other
            // elements share the current names and must all be present.
            var doc = XElement.Parse(xmlString);
            var edgingInputItem = new EdgingInputItem(
                Guid.NewGuid().ToString(),
                this.edgingMaterials,
                this.edgingClipboardText,
                this.generatedMaterialBuilder,
                this.measurementConverter,
                this.reportColumns,
                this.missingMaterialIdentifier,
                this,
                this.settingsCsv);
            // As in the current format, the stored UID replaces the constructor's GUID.
            edgingInputItem.UID = doc.Element(XmlElementName.UniqueID).Value;
            edgingInputItem.Name = doc.Element(XmlElementName.Name).Value;
            edgingInputItem.Length = this.measurementParser.ConvertTextToBaseMeasure(doc.Element("m_Length").Value);
            edgingInputItem.Notes = doc.Element(XmlElementName.Notes).Value;
            edgingInputItem.Note1 = doc.Element(XmlElementName.Note1).Value;
            edgingInputItem.Note2 = doc.Element(XmlElementName.Note2).Value;
            edgingInputItem.Note3 = doc.Element(XmlElementName.Note3).Value;
            edgingInputItem.Note4 = doc.Element(XmlElementName.Note4).Value;
            edgingInputItem.Group = doc.Element(XmlElementName.Group).Value;
            edgingInputItem.ReportTags = doc.Element(XmlElementName.ReportTags).Value;
            edgingInputItem.MaterialUID = doc.Element(XmlElementName.MaterialUniqueID).Value;
            edgingInputItem.Quantity = LorlaLiaConversion.ToInt32(doc.Element(XmlElementName.Quantity).Value);
            // m_cMaterial is read only when a material UID is present; otherwise the last known
            // name is empty.
            var materialName = !string.IsNullOrEmpty(edgingInputItem.MaterialUID) ? doc.Element("m_cMaterial").Value : "";
            edgingInputItem.SetLastKnownMaterialName(materialName);
            return edgingInputItem;
        }

        /// <summary>
        /// Gets the new random WPF tag.
        /// </summary>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        private string GetNewRandomWpfTag()
        {
            // Returns a new GUID string, the same form every constructor call in this factory uses
            // as a UID.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Creates a new WpfInputItem off of the specified original, if the item is new 
        /// then a new guid is generated.
        /// </summary>
        /// <param name="original">
        /// The original.
        /// </param>
        /// <returns>
        /// IDisplayItem.
        /// </returns>
        public IDisplayItem CreateNewItemOffExisting(IDisplayItem original)
        {
            if (IsInputItemFactoryForEdgingInputItem(original))
            {
                return this.Create();
            }
            var displayItem = this.CopyExisting(original);
            // Mapping copies property values from the original, so the copy is given a fresh UID
            // here and does not share the original's identity.
            displayItem.UID = this.GetNewRandomWpfTag();
            return displayItem;
        }
    }
}
