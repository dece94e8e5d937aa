/*
 * Reads and writes a list of sheet materials as XML. Load builds one SheetMaterial per
 * SheetMaterial element, filling absent values with defaults, alternative element names or values
 * read earlier. Save does the reverse: it builds a MaterialsDocument root stamped with a version,
 * adds one SheetMaterial child per material, makes sure the target directory exists and hands the
 * tree to the injected XML writer. No state is kept between calls; only the constructor's
 * dependencies are shared.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Materials
{
	public class XmlFileSheetMaterialRepositorySource : ISheetMaterialRepositorySource
	{
		/// <summary>
		/// _settings, _convertMeasurementToText and _materialValueCalculator are only passed into
		/// each new SheetMaterial, _version only stamps saved files, and _lorlaLiaXElement performs
		/// the write.
		/// </summary>
		private readonly ISettingsLocalization _settings;
		private readonly IVersion _version;
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		private readonly IMaterialValueCalculator _materialValueCalculator;
		private readonly ILorlaLiaXElement _lorlaLiaXElement;

		public XmlFileSheetMaterialRepositorySource(
			IConvertMeasurementToText convertMeasurementToText,
			ISettingsLocalization settings,
			IVersion version,
			IMaterialValueCalculator materialValueCalculator,
			ILorlaLiaXElement lorlaLiaXElement)
		{
			_materialValueCalculator = materialValueCalculator;
			_lorlaLiaXElement = lorlaLiaXElement;
			_version = version;
			_convertMeasurementToText = convertMeasurementToText;
			_settings = settings;
		}

		/// <summary>
		/// A missing file yields an empty list rather than an error, but a file that exists and is
		/// not well-formed XML makes XDocument.Load throw.
		/// </summary>
		public IEnumerable<ISheetMaterial> Load(string path)
		{
			var file = new FileInfo(path);
			if (!file.Exists) {
				return new List<ISheetMaterial>();
			}

			var xDocument = XDocument.Load(path);

			// Descendants matches SheetMaterial elements at any depth, not only direct children of
			// the root, and they are returned in document order.
			var enumerable = xDocument.Descendants("SheetMaterial").Select(x => x);

			var materials = new List<ISheetMaterial>();

			foreach (var xElement in enumerable) {
				var material = new SheetMaterial(_convertMeasurementToText, _settings, _materialValueCalculator);

				// Casting a missing element to string gives null, and casting it to a nullable
				// number or bool gives null, so each ?? supplies the default. An element that is
				// present but unparsable throws a FormatException instead.
				material.UID = (string)xElement.Element("SheetMaterialUID") ?? "";
				material.Name = (string)xElement.Element("Name") ?? "";
				material.ShortName = (string)xElement.Element("ShortName") ?? "";
				material.SupplierWebsite = (string)xElement.Element("SheetMaterialSupplierWebsite") ?? "";
				material.ImportCode = (string)xElement.Element("ImportCode") ?? "";
				material.Thickness = (double?)xElement.Element("Thickness") ?? 0;
				material.BladeThickness = (double?)xElement.Element("BladeThickness") ?? 0;
				material.Size.SetLength((double?)xElement.Element("Length") ?? 0);
				material.Size.SetWidth((double?)xElement.Element("Width") ?? 0);
				material.WasteagePercent = (double?)xElement.Element("WasteagePercent") ?? 0;
				material.HasGrain = (bool?)xElement.Element("HasGrain") ?? false;
				material.UseAnyAvailableSubSheets = (bool?)xElement.Element("UseAnyAvailableSubSheets") ?? false;
				material.OverrideBladeThickness = (bool?)xElement.Element("OverrideBladeThickness") ?? false;
				material.PricePerSquareMillimeter = (decimal?)xElement.Element("PricePerSquareMillimeter") ?? 0;
				// When no cost element exists, cost copies the price just read, so for example a
				// price of 0.002 with no CostPerSquareMillimeter yields a cost of 0.002. Price
				// must therefore be assigned first.
				material.CostPerSquareMillimeter = (decimal?)xElement.Element("CostPerSquareMillimeter") ?? material.PricePerSquareMillimeter;
				// Each chain tries the current element name, then an alternative name, then 0.
				// With only CostPerCut=5 present, CuttingPricePerSheet becomes 5.
				material.CuttingPricePerSheet = (decimal?)xElement.Element("CuttingPricePerSheet") ?? (decimal?)xElement.Element("CostPerCut") ?? 0;
				material.CuttingPricePerCut = (decimal?)xElement.Element("CuttingPricePerCut") ?? (decimal?)xElement.Element("CostPerJob") ?? 0;
				// These cost fallbacks depend on the cutting prices assigned just above, so the
				// order of these lines matters.
				material.CuttingCostPerSheet = (decimal?)xElement.Element("CuttingCostPerSheet") ?? material.CuttingPricePerSheet;
				material.CuttingCostPerCut = (decimal?)xElement.Element("CuttingCostPerCut") ?? material.CuttingPricePerCut;
				material.CuttingChargePerSheet = (bool?)xElement.Element("CuttingChargePerSheet") ?? (bool?)xElement.Element("CutPriceIncluded") ?? false;
				material.CuttingChargePerCut = (bool?)xElement.Element("CuttingChargePerCut") ?? false;
				material.CuttingPricePerMillimeter = (decimal?)xElement.Element("CuttingPricePerMillimeter") ?? 0;
				material.CuttingCostPerMillimeter = (decimal?)xElement.Element("CuttingCostPerMillimeter") ?? material.CuttingPricePerMillimeter;
				material.CuttingChargePerUnitLength = (bool?)xElement.Element("CuttingChargePerUnitLength") ?? (bool?)xElement.Element("CostPerLinearMillimeter") ?? false;
				// Unlike the other flags, both tax flags default to true when absent.
				material.Tax1Apply = (bool?)xElement.Element("Tax1Apply") ?? true;
				material.Tax2Apply = (bool?)xElement.Element("Tax2Apply") ?? true;
				// The stored integer is cast straight to the enum, so a missing element gives the
				// enum's zero value and an unknown number becomes an undefined enum value without
				// error.
				material.PriceMethod = (SheetPricingMethod?)(int?)xElement.Element("PricingMethod") ?? default(SheetPricingMethod);
				material.ReportTags = (string)xElement.Element("ReportTags") ?? "";

				// This searches only inside the current material but at any depth, so it finds
				// SubSheet elements whether or not they sit in a SubSheets wrapper.
				var subSheetsXElements = xElement.Descendants("SubSheet");

				if (subSheetsXElements.Any()) {
					foreach (var subSheetsXElement in subSheetsXElements) {
						// A missing sub-sheet value defaults to 0.
						var length = (double?)subSheetsXElement.Element("Length") ?? 0;
						var width = (double?)subSheetsXElement.Element("Width") ?? 0;
						var cost = (double?)subSheetsXElement.Element("Cost") ?? 0;
						var quantity = (int?)subSheetsXElement.Element("Quantity") ?? 0;

						var subSheet = new SheetSize(length, width, cost, quantity, null);
						material.SubSheets.Add(subSheet);
					}
				}
				materials.Add(material);
			}
			return materials;
		}

		/// <summary>
		/// A null sheetMaterials sequence throws when enumerated, and an empty one writes a root
		/// element with no children.
		/// </summary>
		public void Save(IEnumerable<ISheetMaterial> sheetMaterials, string path)
		{
			var materialsXDocument = new XElement("MaterialsDocument");
			materialsXDocument.SetAttributeValue("VersionNumber", _version.ToString());

			foreach (var sheetMaterial in sheetMaterials) {
				// Null strings are written as empty elements, and PricingMethod is written as its
				// integer value, which matches what Load expects.
				var element = new XElement("SheetMaterial",
					new XElement("SheetMaterialUID", sheetMaterial.UID ?? ""),
					new XElement("Name", sheetMaterial.Name ?? ""),
					new XElement("ShortName", sheetMaterial.ShortName ?? ""),
					new XElement("ImportCode", sheetMaterial.ImportCode ?? ""),
					new XElement("Thickness", sheetMaterial.Thickness),
					new XElement("BladeThickness", sheetMaterial.BladeThickness),
					new XElement("Length", sheetMaterial.Size.Length),
					new XElement("Width", sheetMaterial.Size.Width),
					new XElement("WasteagePercent", sheetMaterial.WasteagePercent),
					new XElement("HasGrain", sheetMaterial.HasGrain),
					new XElement("UseAnyAvailableSubSheets", sheetMaterial.UseAnyAvailableSubSheets),
					new XElement("OverrideBladeThickness", sheetMaterial.OverrideBladeThickness),
					new XElement("PricePerSquareMillimeter", sheetMaterial.PricePerSquareMillimeter),
					new XElement("CostPerSquareMillimeter", sheetMaterial.CostPerSquareMillimeter),
					new XElement("CuttingPricePerSheet", sheetMaterial.CuttingPricePerSheet),
					new XElement("CuttingPricePerCut", sheetMaterial.CuttingPricePerCut),
					new XElement("CuttingCostPerSheet", sheetMaterial.CuttingCostPerSheet),
					new XElement("CuttingCostPerCut", sheetMaterial.CuttingCostPerCut),
					new XElement("CuttingPricePerMillimeter", sheetMaterial.CuttingPricePerMillimeter),
					new XElement("CuttingCostPerMillimeter", sheetMaterial.CuttingCostPerMillimeter),
					new XElement("CuttingChargePerUnitLength", sheetMaterial.CuttingChargePerUnitLength),
					new XElement("CuttingChargePerSheet", sheetMaterial.CuttingChargePerSheet),
					new XElement("CuttingChargePerCut", sheetMaterial.CuttingChargePerCut),
					new XElement("Tax1Apply", sheetMaterial.Tax1Apply),
					new XElement("Tax2Apply", sheetMaterial.Tax2Apply),
					new XElement("PricingMethod", (int)sheetMaterial.PriceMethod),
					new XElement("ReportTags", sheetMaterial.ReportTags ?? ""),
					new XElement("SheetMaterialSupplierWebsite", sheetMaterial.SupplierWebsite ?? "")
					);

				//Add subsheets if they exist
				var subSheetsXelement = new XElement("SubSheets");
				// The SubSheets wrapper is attached only when there is at least one sub-sheet.
				// Load then finds no SubSheet descendants and leaves the list empty.
				if (sheetMaterial.SubSheets != null && sheetMaterial.SubSheets.Any()) {
					foreach (var subSheet in sheetMaterial.SubSheets) {
						var subSheetXelement = new XElement("SubSheet",
							new XElement("Length", subSheet.Length),
							new XElement("Width", subSheet.Width),
							new XElement("Quantity", subSheet.Quantity)
							);

						subSheetsXelement.Add(subSheetXelement);
					}
					element.Add(subSheetsXelement);
				}

				materialsXDocument.Add(element);
			}

			// For a bare file name, GetDirectoryName returns an empty string, so no directory is
			// created and the path resolves against the current directory.
			var directoryName = Path.GetDirectoryName(path);
			var fileInfo = string.IsNullOrEmpty(directoryName) ? null : new DirectoryInfo(directoryName);
			if (fileInfo != null && !fileInfo.Exists) {
				fileInfo.Create();
			}

			// The whole tree is built in memory before this single write, so any exception while
			// building it leaves the existing file untouched.
			_lorlaLiaXElement.Save(materialsXDocument, path);
		}
	}
}
