/*
 * Serialises a job to an XML file: an account root tagged with the version, then a job element of
 * flat client, detail, delivery and charge values, then the serialised input items. The job
 * element names match those the reader factory looks up, though written in a different order,
 * which is harmless because the reader finds each by name. Item serialisation goes to a helper
 * writer built from the plugin list, and the final write to disk is left to the injected element
 * wrapper.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Xml.Interfaces;
using System.Xml.Linq;

namespace LorlaLia.Domain.Job.Xml
{
    public class XmlFileJobRepositoryWriter : IXmlFileJobRepositoryWriter
    {
        readonly IVersion _version;
        readonly ILorlaLiaXElement _lorlaLiaXElement;
        /// <summary>
        /// Built in the constructor from the available plugins rather than injected, so each writer
        /// owns its own instance.
        /// </summary>
        readonly XmlFileRepositoryWriter _xmlFileRepositoryWriter;

        public XmlFileJobRepositoryWriter(IAvailableInputItemPlugins availablePlugins, IVersion version, ILorlaLiaXElement lorlaLiaXElement)
        {
            _version = version;
            _lorlaLiaXElement = lorlaLiaXElement;
            _xmlFileRepositoryWriter = new XmlFileRepositoryWriter(availablePlugins);
        }

        /// <summary>
        /// Order matters for the file layout: root first, then job details, then items, and only
        /// then is the tree handed to _lorlaLiaXElement for saving. Adding after the save would not
        /// reach the file.
        /// </summary>
        public void Save(IJob job, string path)
        {
            XElement rootNode = XmlJobRootNode();
            rootNode.Add(JobDetailsTreeParser(job));
            rootNode.Add(_xmlFileRepositoryWriter.SerializeInputItems(job.Items));            
            _lorlaLiaXElement.Save(rootNode, path);                                        
        }

        XElement XmlJobRootNode()
        {
            XElement rootNode = new XElement("account");
            // The job reader uses Descendants and ignores the root, so this attribute is not
            // checked when job details load.
            rootNode.SetAttributeValue("version", _version.ToString());
            return rootNode;
        }

        static XElement JobDetailsTreeParser(IJob job)
        {
            // Null strings are written as empty elements, and the required date is cut to its date
            // part: a job due at 14:30 on a given day is stored as that day at midnight, so the
            // time of day is lost on reload.
            XElement jobDetails = new XElement("job",                
                new XElement("clientName", job.Client.Name ?? ""),
                new XElement("clientFax", job.Client.Fax ?? ""),
                new XElement("clientCell", job.Client.Cell ?? ""),
                new XElement("clientEmail", job.Client.Email ?? ""),
                new XElement("clientAddress", job.Client.Address ?? ""),
                new XElement("jobDateRequired", job.Details.DateRequired.Date),
                new XElement("jobNotes", job.Details.Notes ?? ""),
                new XElement("jobReference", job.Details.Reference ?? ""),
                new XElement("jobCode", job.Details.Code ?? ""),
                new XElement("quoteNumber", job.Details.QuoteNumber ?? ""),
                new XElement("invoiceNumber", job.Details.InvoiceNumber ?? ""),
                new XElement("deliveryAddress1", job.Delivery.Address1 ?? ""),
                new XElement("deliveryAddress2", job.Delivery.Address2 ?? ""),
                new XElement("deliveryAreaName", job.Delivery.AreaName ?? ""),
                new XElement("deliveryAreaCode", job.Delivery.AreaCode ?? ""),
                new XElement("deliveryProvince", job.Delivery.Province ?? ""),
                new XElement("deliveryCountry", job.Delivery.Country ?? ""),
                new XElement("deliveryGPSCoord", job.Delivery.GPSCoord ?? ""),
                new XElement("deliveryCharge", (decimal?)job.Charges.Delivery??0),
                new XElement("clientPhone", job.Client.Phone ?? ""),
                new XElement("vatNumber", job.Client.VatNumber ?? ""),
                new XElement("selectedCustomerUid", job.Client.SelectedCustomerUid ?? ""),
                new XElement("isOptimizationDirty", (bool?)job.IsOptimizationDirty??true),
                new XElement("seed", job.Seed)
                );
            return jobDetails;
        }
    }
}
