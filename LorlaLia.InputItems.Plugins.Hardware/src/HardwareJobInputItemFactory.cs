/*
 * Creates hardware input items from scratch, from copies of existing items, and from clipboard
 * rows, CSV rows and XML. Every path builds a HardwareInputItem with the same injected services,
 * including this factory, and then fills its fields. New items get a GUID UID, while copies keep
 * the source's UID until CreateNewItemOffExisting replaces it. Clipboard rows are read by fixed
 * positions, CSV rows by column indices from the import column settings, and XML by element names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Services;
using LorlaLia.InputItems.Interfaces;
using System.Xml.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using AutoMapper;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
	public partial class HardwareJobInputItemFactory : IJobInputItemFactory
	{
		readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
		readonly IHardwareItemClipboardText _hardwareItemClipboardClipboardText;
		readonly IReportColumns _reportColumns;
		readonly IMissingHardwareMaterialsIdentifier _missingHardwareMaterialsIdentifier;
		readonly IGeneratedMaterialBuilder _generatedMaterialBuilder;
		readonly IImportColumns _jobInputItemColumns;
		readonly ISettingsCsv _settingsCsv;

		public HardwareJobInputItemFactory(	IMaterials<IHardwareMaterial> hardwareMaterials,
											IHardwareItemClipboardText hardwareItemClipboardClipboardText,
											IGeneratedMaterialBuilder generatedMaterialBuilder, 
											IReportColumns reportColumns,
											IMissingHardwareMaterialsIdentifier missingHardwareMaterialsIdentifier,
											IImportColumns importColumns, 
											ISettingsCsv settingsCsv)
		{
			_settingsCsv = settingsCsv;
			_jobInputItemColumns = importColumns;
			_hardwareMaterials = hardwareMaterials;
			_hardwareItemClipboardClipboardText = hardwareItemClipboardClipboardText;
			_reportColumns = reportColumns;
			_missingHardwareMaterialsIdentifier = missingHardwareMaterialsIdentifier;
			_generatedMaterialBuilder = generatedMaterialBuilder;
		}

		static bool IsMyItem(IDisplayItem displayItem)
		{
			// Only the item's side is lowered, so the identifier must equal the plug-in constant
			// exactly as that constant is written.
			return displayItem.InputItemTypeIdentifier.ToLowerInvariant() == HardwareJobInputItemPlugin.HardwareItemTypeIdentifier;
		}

		public IDisplayItem CopyExisting(IDisplayItem original)
		{
			// Reset clears the static AutoMapper configuration shared by every user of the static
			// Mapper. The maps are then rebuilt on each call because the constructor lambda
			// captures this call's original.
			Mapper.Reset();

			Mapper.CreateMap<HardwareInputItem, HardwareInputItem>()
				.ConstructUsing((ResolutionContext o) => new HardwareInputItem(
											original.UID,
											_hardwareMaterials,
											_hardwareItemClipboardClipboardText,
											_generatedMaterialBuilder,
											_reportColumns,
											_missingHardwareMaterialsIdentifier,
											this,
											_settingsCsv));

			Mapper.CreateMap<IJobInputItemOptimizationsDetails, IJobInputItemOptimizationsDetails>();

			// Throws InvalidCastException unless original is a HardwareInputItem; the copy carries
			// the original's UID through the constructor.
			var copy = Mapper.Map<HardwareInputItem, HardwareInputItem>((HardwareInputItem)original);

			return copy;
		}

		public IDisplayItem CreateFromClipboardString(IEnumerable<string> text)
		{
			var splitClipboardString = text;

			// Fields are taken by fixed position, and each is set only when the row is long
			// enough, so short rows keep the blank item's defaults; for example a six-field row
			// sets only Name (index 1), Quantity (index 4) and Notes (index 5).
			var displayItem = (HardwareInputItem)Create();
			if (splitClipboardString.Count() >= 2)
				displayItem.Name = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(1));
			if (splitClipboardString.Count() >= 5)
				displayItem.Quantity = splitClipboardString.ElementAt(4).ToInt32();
			if (splitClipboardString.Count() >= 6)
				displayItem.Notes = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(5));

			if (splitClipboardString.Count() >= 8)
			{
				// The material name at index 7 is both resolved to a UID and kept as the last
				// known name.
				displayItem.MaterialUID = _hardwareMaterials.GetUIDByMaterialName(splitClipboardString.ElementAt(7));
				displayItem.SetLastKnownMaterialName(splitClipboardString.ElementAt(7));
			}


			// Indexes 8 to 12 and 21 to 28 are not read.
			if (splitClipboardString.Count() >= 14)
				displayItem.Note1 = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(13));
			if (splitClipboardString.Count() >= 15)
				displayItem.Note2 = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(14));
			if (splitClipboardString.Count() >= 16)
				displayItem.Note3 = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(15));
			if (splitClipboardString.Count() >= 17)
				displayItem.Note4 = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(16));
			if (splitClipboardString.Count() >= 18)
				displayItem.Group = LorlaLiaConversion.ToString(splitClipboardString.ElementAt(17));
			if (splitClipboardString.Count() >= 19)
				displayItem.ReportTags = splitClipboardString.ElementAt(18);
			if (splitClipboardString.Count() >= 20)
				displayItem.ImportID = splitClipboardString.ElementAt(19);
			if (splitClipboardString.Count() >= 21)
				displayItem.ImportParentID = splitClipboardString.ElementAt(20);

			if (splitClipboardString.Count() >= 30)
				displayItem.MaterialTag = splitClipboardString.ElementAt(29);


			return displayItem;
		}


		public IDisplayItem CreateFromCsvString(IEnumerable<string> text)		
		{
			// An empty or missing QuoteChar setting trims double quotes from ReportTags; any other
			// setting trims single quotes.
			var quoteChar = String.IsNullOrEmpty(_settingsCsv.QuoteChar) ? '\"' : '\'';

			// Reuses the input when it is already a list, since GetInfo counts and indexes the row
			// once per field.
			var splitClipboardString = (text as IList<string>) ?? text.ToList();

			var displayItem = (HardwareInputItem)Create();
			displayItem.Name = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Name, splitClipboardString, ""));
			// A row without a quantity column defaults to 1; the value is assigned last, after the
			// other fields.
			var quantity = GetInfo(ImportColumnType.Quantity, splitClipboardString, "1").ToInt32();
			displayItem.Notes = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Notes, splitClipboardString, ""));
			// The material column is read twice: once to look up the UID and once to keep the raw
			// name.
			displayItem.MaterialUID = _hardwareMaterials.GetUIDByMaterialName(GetInfo(ImportColumnType.Material, splitClipboardString, ""));
			displayItem.SetLastKnownMaterialName(GetInfo(ImportColumnType.Material, splitClipboardString, ""));
			displayItem.Note1 = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Note1, splitClipboardString, ""));
			displayItem.Note2 = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Note2, splitClipboardString, ""));
			displayItem.Note3 = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Note3, splitClipboardString, ""));
			displayItem.Note4 = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Note4, splitClipboardString, ""));
			displayItem.Group = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.Group, splitClipboardString, ""));
			displayItem.ReportTags = GetInfo(ImportColumnType.ReportTags, splitClipboardString, "" ).Trim(quoteChar);
			displayItem.ImportID = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.ImportId, splitClipboardString, ""));
			displayItem.ImportParentID = LorlaLiaConversion.ToString(GetInfo(ImportColumnType.ParentId, splitClipboardString, ""));
			displayItem.MaterialTag = GetInfo(ImportColumnType.MaterialTag, splitClipboardString, "");
			displayItem.Quantity = quantity;


			return displayItem;
		}

		string GetInfo(ImportColumnType jobItemImportColumnType, IEnumerable<string> jobItems, string defaultValue)
		{
			// Returns the default when the column type has no configured index (-1) or the row is
			// too short. With three fields and index 5, 2 < 5 gives the default; with index -1 the
			// range check passes and the -1 check gives the default.
			var index = GetIndexFor(jobItemImportColumnType);

			if ( jobItems.Count() -1 < index)
				return defaultValue;

			return index == -1 ? defaultValue : jobItems.ElementAt(index);
		}

		int GetIndexFor(ImportColumnType jobItemImportColumnType)
		{
			return _jobInputItemColumns.GetIndexForColumnType(jobItemImportColumnType);
		}
		

		public IDisplayItem Create()
		{
			// Every new item gets a fresh GUID string as UID.
			return new HardwareInputItem(
				Guid.NewGuid().ToString(),
				_hardwareMaterials,
				_hardwareItemClipboardClipboardText,
				_generatedMaterialBuilder,
				_reportColumns,
				_missingHardwareMaterialsIdentifier,
				this,
				_settingsCsv);
		}

		public IDisplayItem CreateFromXmlString(string xmlString, IDisplayItem parent)
		{
			var xml = XElement.Parse(xmlString);

			var displayItem = new HardwareInputItem(
								Guid.NewGuid().ToString(),
								_hardwareMaterials,
								_hardwareItemClipboardClipboardText,
								_generatedMaterialBuilder,
								_reportColumns,
								_missingHardwareMaterialsIdentifier,
								this,
								_settingsCsv);

			// The GUID passed to the constructor is replaced by the stored UID. Each element read
			// with Element(...).Value must exist, or a NullReferenceException follows; only
			// MaterialTag is optional and falls back to an empty string.
			displayItem.UID = xml.Element("UID").Value;
			displayItem.Name = xml.Element("Name").Value;
			displayItem.Notes = xml.Element("Notes").Value;
			displayItem.Note1 = xml.Element("Note1").Value;
			displayItem.Note2 = xml.Element("Note2").Value;
			displayItem.Note3 = xml.Element("Note3").Value;
			displayItem.Note4 = xml.Element("Note4").Value;
			displayItem.Group = xml.Element("Group").Value;
			displayItem.ReportTags = xml.Element("ReportTags").Value;
			displayItem.MaterialUID = xml.Element("MaterialUID").Value;
			displayItem.MaterialTag = TryGetElementValue(xml, "MaterialTag", "");
			displayItem.Quantity = xml.Element("Quantity").Value.ToInt32();
			// MaterialName, the last known name, is only required when a MaterialUID is set.
			var lastKnownMatName = (!string.IsNullOrEmpty(displayItem.MaterialUID)) ? xml.Element("MaterialName").Value : "";
			displayItem.SetLastKnownMaterialName(lastKnownMatName);
			// Unlike the legacy reader, this one links the item to its parent.
			displayItem.SetParent(parent);
			return displayItem;
		}

		/// <summary>
		/// Returns defaultValue, null unless given, when the element is absent instead of throwing.
		/// </summary>
		public string TryGetElementValue(XElement parentEl, string elementName, string defaultValue = null)
		{
			var el = parentEl.Element(elementName);

			if (el != null)
			{
				return el.Value;
			}

			return defaultValue;
		}

		/// <summary>
		/// Reads the older format: the same required elements as CreateFromXmlString, but no
		/// MaterialTag is read and no parent is set.
		/// </summary>
		public IDisplayItem CreateLegacyFromXmlString(string xmlString)
		{
			var xml = XElement.Parse(xmlString);

			var displayItem = new HardwareInputItem(
								Guid.NewGuid().ToString(),
								_hardwareMaterials,
								_hardwareItemClipboardClipboardText,
								_generatedMaterialBuilder,
								_reportColumns,
								_missingHardwareMaterialsIdentifier,
								this,
								_settingsCsv);

			displayItem.UID = xml.Element("UID").Value;
			displayItem.Name = xml.Element("Name").Value;
			displayItem.Notes = xml.Element("Notes").Value;
			displayItem.Note1 = xml.Element("Note1").Value;
			displayItem.Note2 = xml.Element("Note2").Value;
			displayItem.Note3 = xml.Element("Note3").Value;
			displayItem.Note4 = xml.Element("Note4").Value;
			displayItem.Group = xml.Element("Group").Value;
			displayItem.ReportTags = xml.Element("ReportTags").Value;
			displayItem.MaterialUID = xml.Element("MaterialUID").Value;
			displayItem.Quantity = xml.Element("Quantity").Value.ToInt32();
			// Legacy XML names this element LastKnownMaterialName, not MaterialName as in the
			// current format.
			var lastKnownMatName = (!string.IsNullOrEmpty(displayItem.MaterialUID)) ? xml.Element("LastKnownMaterialName").Value : "";
			displayItem.SetLastKnownMaterialName(lastKnownMatName);
			return displayItem;
		}

		private string CreateId()
		{
			return Guid.NewGuid().ToString();
		}

		public IDisplayItem CreateNewItemOffExisting(IDisplayItem original)
		{
			// An item named by the plug-in's type name yields a blank new item; any other is copied
			// with a fresh UID, and the copy still needs a HardwareInputItem or CopyExisting throws.
			if (IsMyItem(original))
				return this.Create();

			var copy = this.CopyExisting(original);
			// CopyExisting kept the original's UID, so the copy gets a new one to stand apart from
			// its source.
			copy.UID = this.CreateId();
			return copy;
		}

		public IJobInputItemFactory JobInputItemFactory { get; set; }
	}

}
