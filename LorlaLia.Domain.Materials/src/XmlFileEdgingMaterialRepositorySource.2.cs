/*
 * Reads and writes a list of edging materials as an XML file. Load turns every EdgingMaterial
 * element found anywhere in the file into an EdgingMaterial object and fills absent fields with
 * defaults. Save builds an EdgingMaterials root stamped with a version attribute and hands it to
 * the injected XML writer. Both methods use the same element names, so what Save writes Load reads
 * back. The measurement services passed to the constructor are handed on to each material that
 * Load builds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Materials
{
	public class XmlFileEdgingMaterialRepositorySource : IEdgingMaterialRepositorySource
	{
		/// <summary>
		/// Passed, together with measurementConverter, into every EdgingMaterial that Load
		/// constructs; this class does not call either of them itself.
		/// </summary>
		private readonly IConvertMeasurementToText convertMeasurementToText;
		private readonly IMeasurementConverter measurementConverter;
		/// <summary>
		/// Its ToString() text becomes the version attribute on the saved root; Load does not read
		/// that attribute back.
		/// </summary>
		private readonly IVersion version;
		/// <summary>
		/// Does the actual writing of the finished XML tree at the end of Save.
		/// </summary>
		private readonly ILorlaLiaXElement lorlaLiaXElement;

		public XmlFileEdgingMaterialRepositorySource( IConvertMeasurementToText convertMeasurementToText,
		                                              IMeasurementConverter measurementConverter,
		                                              IVersion version,
		                                              ILorlaLiaXElement lorlaLiaXElement )
		{
			this.version = version;
			this.lorlaLiaXElement = lorlaLiaXElement;
			this.convertMeasurementToText = convertMeasurementToText;
			this.measurementConverter = measurementConverter;
		}

		public IEnumerable<IEdgingMaterial> Load( string path )
		{
			// A missing file is not an error: callers get an empty list, the same result as a file
			// that has no EdgingMaterial elements.
			if( !File.Exists( path ) )
				return new List<IEdgingMaterial>();

			// XDocument.Load throws on malformed XML. The typed casts below throw FormatException
			// when an element's text is not a valid number or boolean.
			var XDoc = XDocument.Load( path );

			// Each field is cast from its child element. A missing element casts to null and takes
			// the default after ??: strings become empty, numbers become zero and
			// MachiningChargeApply becomes false, while both tax flags default to true.
			// Descendants matches EdgingMaterial at any depth, not only directly under the root.
			// The query is lazy and runs once, in the loop below.
			var edgingMaterialsXml = 
				from c in XDoc.Descendants( "EdgingMaterial" )
				select new
					{
						UID = (string)c.Element( "UID" ) ?? "",
						Name = (string)c.Element( "Name" ) ?? "",
						ShortName = (string)c.Element( "ShortName" ) ?? "",
						ImportCode = (string)c.Element( "ImportCode" ) ?? "",
						RollLength = (double?)c.Element( "RollLength" ) ?? 0,
						Width = (double?)c.Element( "Width" ) ?? 0,
						WasteagePercent = (double?)c.Element( "WasteagePercent" ) ?? 0,
						Price = (decimal?)c.Element( "Price" ) ?? 0,
						Cost = (decimal?)c.Element( "Cost" ) ?? 0,
						MachiningChargePerMillimeter = (decimal?)c.Element( "MachiningChargePerMillimeter" ) ?? 0,
						MachiningCostPerMillimeter = (decimal?)c.Element( "MachiningCostPerMillimeter" ) ?? 0,
						MachiningChargeApply = (bool?)c.Element( "MachiningChargeApply" ) ?? false,
						PriceMethod = (int?)c.Element( "PriceMethod" ) ?? 0,
						Thickness = (double?)c.Element( "Thickness" ) ?? 0.0,
						ThicknessDisplay = (double?)c.Element( "ThicknessDisplay" ) ?? 0.0,
						ReportTags = (string)c.Element( "ReportTags" ) ?? "",
						Tax1Apply = (bool?)c.Element( "Tax1Apply" ) ?? true,
						Tax2Apply = (bool?)c.Element( "Tax2Apply" ) ?? true,
						SupplierWebsite = (string)c.Element( "SupplierWebsite" ) ?? "",
						WastagePerEdging = (double?)c.Element( "WastagePerEdging" ) ?? 0
					};

			var edgingMaterials = new List<IEdgingMaterial>();

			foreach( var material in edgingMaterialsXml )
			{
				var edgingMaterial = new EdgingMaterial( convertMeasurementToText, measurementConverter );

				edgingMaterial.UID = material.UID;
				edgingMaterial.Name = material.Name;
				edgingMaterial.ShortName = material.ShortName;
				edgingMaterial.SupplierWebsite = material.SupplierWebsite;
				edgingMaterial.ImportCode = material.ImportCode;
				edgingMaterial.RollLength = material.RollLength;
				edgingMaterial.Width = material.Width;
				edgingMaterial.WasteagePercent = material.WasteagePercent;
				edgingMaterial.WastagePerEdging = material.WastagePerEdging;
				// The XML names Price, Cost and MachiningChargePerMillimeter map onto the
				// per-millimetre properties here, and Save writes them back under the same XML
				// names.
				edgingMaterial.PricePerMillimeter = material.Price;
				edgingMaterial.CostPerMillimeter = material.Cost;
				edgingMaterial.MachiningPricePerMillimeter = material.MachiningChargePerMillimeter;
				edgingMaterial.MachiningCostPerMillimeter = material.MachiningCostPerMillimeter;
				edgingMaterial.MachiningChargeApply = material.MachiningChargeApply;
				// The stored integer is cast straight to the enum. A missing element gives the
				// enum value for 0, and any other number is kept without a range check.
				edgingMaterial.PriceMethod = (EdgingPricingMethod)material.PriceMethod;
				edgingMaterial.Thickness = material.Thickness;
				edgingMaterial.ThicknessDisplay = material.ThicknessDisplay;
				edgingMaterial.Tax1Apply = material.Tax1Apply;
				edgingMaterial.Tax2Apply = material.Tax2Apply;
				edgingMaterial.ReportTags = material.ReportTags;

				edgingMaterials.Add( edgingMaterial );
			}

			return edgingMaterials;
		}

		public void Save( IEnumerable<IEdgingMaterial> edgingMaterials, string path )
		{
			var document = new XElement( "EdgingMaterials" );

			document.SetAttributeValue( "version", version.ToString() );

			foreach( var material in edgingMaterials )
			{
				// Null strings are written as empty elements so that every field is present. The
				// element order here differs from Load's reading order, which does no harm because
				// Load looks elements up by name.
				var element = new XElement( "EdgingMaterial",
							 new XElement( "UID", material.UID ?? "" ),
							 new XElement( "Name", material.Name ?? "" ),
							 new XElement( "ShortName", material.ShortName ?? "" ),
							 new XElement( "SupplierWebsite", material.SupplierWebsite ?? "" ),
							 new XElement( "ImportCode", material.ImportCode ?? "" ),
							 new XElement( "RollLength", material.RollLength ),
							 new XElement( "Width", material.Width ),
							 new XElement( "WasteagePercent", material.WasteagePercent ),
							 new XElement( "WastagePerEdging", material.WastagePerEdging ),
							 new XElement( "Price", material.PricePerMillimeter ),
							 new XElement( "Cost", material.CostPerMillimeter ),
							 new XElement( "MachiningChargePerMillimeter", material.MachiningPricePerMillimeter ),
							 new XElement( "MachiningCostPerMillimeter", material.MachiningCostPerMillimeter ),
							 new XElement( "MachiningChargeApply", material.MachiningChargeApply ),
							 new XElement( "PriceMethod", (int)material.PriceMethod ),
							 new XElement( "Thickness", material.Thickness ),
							 new XElement( "ThicknessDisplay", material.ThicknessDisplay ),
							 new XElement( "Tax1Apply", material.Tax1Apply ),
							 new XElement( "Tax2Apply", material.Tax2Apply ),
							 new XElement( "ReportTags", material.ReportTags ?? "" ) );
				document.Add( element );
			}

			// The folder of path is created first, along with any missing parent folders, so the
			// write does not fail on a new location.
			var directory = new DirectoryInfo( Path.GetDirectoryName( path ) );

			if( !directory.Exists )
				directory.Create();

			lorlaLiaXElement.Save( document, path );
		}
	}
}
