/*
 * Reads and writes the edging-material library as XML. Load turns each edgingItem element into an
 * EdgingMaterial built with the two injected measurement services. Save writes every material back
 * under an edging root stamped with the injected version. Both methods use the same element names
 * and value formats, so a saved list reloads with its values intact. Elements missing from a file
 * fall back to defaults instead of failing, and Save creates the target folder before handing the
 * tree to the injected XML writer.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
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
        /// These two services are handed to each EdgingMaterial that Load creates; Save does not
        /// use them.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IMeasurementConverter _measurementConverter;
        /// <summary>
        /// Written as the root's version attribute on save; Load never reads it back.
        /// </summary>
        private readonly IVersion _version;
        private readonly ILorlaLiaXElement _lorlaLiaXElement;

        public XmlFileEdgingMaterialRepositorySource(IConvertMeasurementToText convertMeasurementToText, 
            IMeasurementConverter measurementConverter, IVersion version, ILorlaLiaXElement lorlaLiaXElement)
        {
            this._version = version;
            this._lorlaLiaXElement = lorlaLiaXElement;

            this._convertMeasurementToText = convertMeasurementToText;
            this._measurementConverter = measurementConverter;
        }

        /// <summary>
        /// A missing file gives an empty list rather than an error, so the first run starts with an
        /// empty library.
        /// </summary>
        public IEnumerable<IEdgingMaterial> Load(string path)
        {
            if(!File.Exists(path))
                return new List<IEdgingMaterial>();

            // With DTDs prohibited and no resolver, a file containing a DOCTYPE makes loading
            // throw, and no external resource is fetched.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

            XDocument document;

            // The using block closes the file as soon as the document is parsed, before any
            // element is read.
            using (var reader = XmlReader.Create(path, settings))
                document = XDocument.Load(reader);

            // Descendants matches edgingItem at any depth, so neither the root element's name nor
            // its version attribute is checked.
            var xmlEdgingElements = document.Descendants("edgingItem");

            // Each nullable cast yields null for a missing element, and ?? supplies the default:
            // empty text, zero or false, but true for both tax flags. A present element with
            // unparsable text, such as <width>abc</width>, throws FormatException. The query is
            // deferred and only runs in the loop below.
            var x = xmlEdgingElements.Select(xe => new
                {
                    UID = (string)xe.Element("uid") ?? "",
                    Name = (string)xe.Element("name") ?? "",
                    ShortName = (string)xe.Element("shortName") ?? "",
                    SupplierWebsite = (string)xe.Element("supplierWebsite") ?? "",
                    ImportCode = (string)xe.Element("importCode") ?? "",
                    RollLength = (double?)xe.Element("rollLength") ?? 0,
                    Width = (double?)xe.Element("width") ?? 0,
                    WasteagePercent = (double?)xe.Element("wasteagePercent") ?? 0,
                    Price = (decimal?)xe.Element("pricePerMillimeter") ?? 0,
                    Cost = (decimal?)xe.Element("costPerMillimeter") ?? 0,
                    MachiningChargePerMillimeter = (decimal?)xe.Element("machiningPricePerMillimeter") ?? 0,
                    MachiningCostPerMillimeter = (decimal?)xe.Element("machiningCostPerMillimeter") ?? 0,
                    MachiningChargeApply = (bool?)xe.Element("machiningChargeApply") ?? false,
                    PriceMethod = (int?)xe.Element("priceMethod") ?? 0,
                    Thickness = (double?)xe.Element("thickness") ?? 0,
                    ThicknessDisplay = (double?)xe.Element("thicknessDisplay") ?? 0,
                    ReportTags = (string)xe.Element("reportTags") ?? "",
                    Tax1Apply = (bool?)xe.Element("tax1Apply") ?? true,
                    Tax2Apply = (bool?)xe.Element("tax2Apply") ?? true,
                    WastagePerEdging = (double?)xe.Element("wastagePerEdging") ?? 0
                });

            var edgingMaterials = new List<IEdgingMaterial>();

            foreach (var edgingMaterial in x)
            {
                // The stored priceMethod integer is cast back to EdgingPricingMethod, matching the
                // (int) cast in Save; a missing element gives the enum's zero value.
                var m = new EdgingMaterial(_convertMeasurementToText, _measurementConverter)
                {
                    UID = edgingMaterial.UID ?? "",
                    Name = edgingMaterial.Name ?? "",
                    ShortName = edgingMaterial.ShortName ?? "",
                    SupplierWebsite = edgingMaterial.SupplierWebsite ?? "",
                    ImportCode = edgingMaterial.ImportCode ?? "",
                    RollLength = edgingMaterial.RollLength,
                    Width = edgingMaterial.Width,
                    WasteagePercent = edgingMaterial.WasteagePercent,
                    WastagePerEdging = edgingMaterial.WastagePerEdging,
                    PricePerMillimeter = edgingMaterial.Price,
                    CostPerMillimeter = edgingMaterial.Cost,
                    MachiningPricePerMillimeter = edgingMaterial.MachiningChargePerMillimeter,
                    MachiningCostPerMillimeter = edgingMaterial.MachiningCostPerMillimeter,
                    MachiningChargeApply = edgingMaterial.MachiningChargeApply,
                    PriceMethod = (EdgingPricingMethod)edgingMaterial.PriceMethod,
                    Thickness = edgingMaterial.Thickness,
                    ThicknessDisplay = edgingMaterial.ThicknessDisplay,
                    Tax1Apply = edgingMaterial.Tax1Apply,
                    Tax2Apply = edgingMaterial.Tax2Apply,
                    ReportTags = edgingMaterial.ReportTags ?? ""
                };

                edgingMaterials.Add(m);
            }

            return edgingMaterials;
        }

        /// <summary>
        /// Element names must stay as spelled, including wasteagePercent, because Load looks them
        /// up by name; their order does not matter to Load.
        /// </summary>
        public void Save(IEnumerable<IEdgingMaterial> edgingMaterials, string path)
        {
            var element = new XElement("edging", new XAttribute("version", _version.ToString()));

            foreach (var edgingMaterial in edgingMaterials)
            {
                // Numbers, decimals and booleans become culture-invariant XML text, such as 2.5
                // and true, which Load's casts parse back. Null strings are written as empty
                // elements.
                var xmlElement = new XElement("edgingItem",
                                              new XElement("uid", edgingMaterial.UID ?? ""),
                                              new XElement("name", edgingMaterial.Name ?? ""),
                                              new XElement("shortName", edgingMaterial.ShortName ?? ""),
                                              new XElement("supplierWebsite", edgingMaterial.SupplierWebsite ?? ""),
                                              new XElement("importCode", edgingMaterial.ImportCode ?? ""),
                                              new XElement("rollLength", edgingMaterial.RollLength),
                                              new XElement("width", edgingMaterial.Width),
                                              new XElement("wasteagePercent", edgingMaterial.WasteagePercent),
                                              new XElement("wastagePerEdging", edgingMaterial.WastagePerEdging),
                                              new XElement("pricePerMillimeter", edgingMaterial.PricePerMillimeter),
                                              new XElement("costPerMillimeter", edgingMaterial.CostPerMillimeter),
                                              new XElement("machiningPricePerMillimeter", edgingMaterial.MachiningPricePerMillimeter),
                                              new XElement("machiningCostPerMillimeter", edgingMaterial.MachiningCostPerMillimeter),
                                              new XElement("machiningChargeApply", edgingMaterial.MachiningChargeApply),
                                              new XElement("priceMethod", (int)edgingMaterial.PriceMethod),
                                              new XElement("thickness", edgingMaterial.Thickness),
                                              new XElement("thicknessDisplay", edgingMaterial.ThicknessDisplay),
                                              new XElement("tax1Apply", edgingMaterial.Tax1Apply),
                                              new XElement("tax2Apply", edgingMaterial.Tax2Apply),
                                              new XElement("reportTags", edgingMaterial.ReportTags ?? "")
                    );

                element.Add(xmlElement);
            }

            // The path must contain a directory part: for a bare file name, GetDirectoryName gives
            // no directory and DirectoryInfo throws before anything is written.
            var directory = new DirectoryInfo(Path.GetDirectoryName(path));

            if(!directory.Exists)
                directory.Create();

            // Writing the file is left to the injected ILorlaLiaXElement, which is called only once
            // the folder exists.
            _lorlaLiaXElement.Save(element, path);
        }
    }
}
