/*
 * Loads and saves hardware materials as an XML file, with one HardwareMaterial element per item
 * under a HardwareMaterials root that carries a version attribute. Load maps each element's
 * children onto a new HardwareMaterial and uses defaults for missing ones. Save builds the tree,
 * makes sure the target folder exists, then passes the tree to the injected XML writer.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Materials
{
	public class XmlFileHardwareMaterialRepositorySource : IHardwareMaterialRepositorySource
	{
		private readonly IVersion version;
		private readonly ILorlaLiaXElement lorlaLiaXElement;

		public XmlFileHardwareMaterialRepositorySource( IVersion version, ILorlaLiaXElement lorlaLiaXElement )
		{
			this.version = version;
			this.lorlaLiaXElement = lorlaLiaXElement;
		}

		public IEnumerable<IHardwareMaterial> Load( string path )
		{
			var file = new FileInfo( path );

			// If the file does not exist, Load returns an empty list rather than throwing.
			if( !file.Exists )
				return new List<IHardwareMaterial>();

			var XDoc = XDocument.Load( path );

			IEnumerable<XElement> hardwareMaterialsXml = 
				from c in XDoc.Descendants( "HardwareMaterial" )
				select c;

			var hardwareMaterials = new List<IHardwareMaterial>();

			foreach( var material in hardwareMaterialsXml )
			{
				var hardwareMaterial = new HardwareMaterial();

				// Missing text fields become empty strings, and further down, missing tax flags
				// become true.
				hardwareMaterial.UID = (string)material.Element( "UID" ) ?? "";
				hardwareMaterial.Name = (string)material.Element( "Name" ) ?? "";
				hardwareMaterial.ShortName = (string)material.Element( "ShortName" ) ?? "";
				hardwareMaterial.SupplierWebsite = (string)material.Element( "SupplierWebsite" ) ?? "";
				hardwareMaterial.ImportCode = (string)material.Element( "ImportCode" ) ?? "";

				hardwareMaterial.Price = (decimal?)material.Element( "Price" ) ?? 0;
				// Cost falls back to the Price just read, so Price must be assigned first. For
				// example, Price 12.50 with no Cost element gives Cost 12.50, and with neither
				// element present both are 0.
				hardwareMaterial.Cost = (decimal?)material.Element( "Cost" ) ?? hardwareMaterial.Price;
				hardwareMaterial.Tax1Apply = (bool?)material.Element( "Tax1Apply" ) ?? true;
				hardwareMaterial.Tax2Apply = (bool?)material.Element( "Tax2Apply" ) ?? true;

				hardwareMaterials.Add( hardwareMaterial );
			}

			return hardwareMaterials;
		}

		public void Save( IEnumerable<IHardwareMaterial> hardwarematerials, string path )
		{
			var document = new XElement( "HardwareMaterials" );

			document.SetAttributeValue( "version", version.ToString() );

			foreach( var material in hardwarematerials )
			{
				// Null strings are saved as empty elements. SupplierWebsite comes last here, which
				// Load handles because it reads by element name.
				var element = new XElement( "HardwareMaterial",
							 new XElement( "UID", material.UID ?? "" ),
							 new XElement( "Name", material.Name ?? "" ),
							 new XElement( "ShortName", material.ShortName ?? "" ),
							 new XElement( "ImportCode", material.ImportCode ?? "" ),
							 new XElement( "Price", material.Price ),
							 new XElement( "Cost", material.Cost ),
							 new XElement( "Tax1Apply", material.Tax1Apply ),
							 new XElement( "Tax2Apply", material.Tax2Apply ),
							 new XElement( "SupplierWebsite", material.SupplierWebsite ?? "" ) );
				document.Add( element );
			}

			// GetFullPath resolves a relative path against the current directory before its folder
			// is taken, and that folder is then created along with any missing parents.
			var directory = new DirectoryInfo( Path.GetDirectoryName( Path.GetFullPath( path ) ) );

			if( !directory.Exists )
				directory.Create();

			lorlaLiaXElement.Save( document, path );
		}
	}
}
