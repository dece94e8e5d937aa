/*
 * Reads the first job element of a saved job document and copies its client, job-detail, delivery,
 * charge and optimisation values onto an existing job object. A LINQ query pulls each child value
 * through the injected element parser, passing a typed fallback for each, and projects them into
 * one anonymous record, which is then applied field by field. The element names are the same ones
 * the job writer emits, which lets a saved file round-trip. Nothing is created here: the job's
 * nested Client, Details, Delivery and Charges objects must already be non-null, since they are
 * written to without checks.
 */
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;
using System.Xml.Linq;

namespace LorlaLia.Domain.Job.Xml
{
    /// <summary>
    /// Its only state is the parser set in the constructor; the load method changes nothing but the
    /// job it is given.
    /// </summary>
    public class XmlFileJobRepositoryReaderFactory
    {
        /// <summary>
        /// Supplies every value except the required date, which is cast straight from its element
        /// instead.
        /// </summary>
        private readonly IContainerElementParser _containerElementParser;

        public XmlFileJobRepositoryReaderFactory(IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
        }

        /// <summary>
        /// If the document holds no job element, the method returns early and leaves the job
        /// unchanged, so any values the caller set beforehand survive.
        /// </summary>
        public void LoadJobDetailsFromFile(IJob job, XDocument xmlDoc)
        {
            // Descendants matches job elements at any depth, not only under the root, and the
            // query is lazy: the parser calls run only when FirstOrDefault below pulls the first
            // match, so any later job elements are never parsed.
            var jobDetailsQuery = from element in xmlDoc.Descendants("job")
                                  let clientName = _containerElementParser.GetValue(element, "clientName", "")
                                  let vatNumber = _containerElementParser.GetValue(element, "vatNumber", "")
                                  let clientPhone = _containerElementParser.GetValue(element, "clientPhone", "")
                                  let selectedCustomerUid = _containerElementParser.GetValue(element, "selectedCustomerUid", "")
                                  let clientFax = _containerElementParser.GetValue(element, "clientFax", "")
                                  let clientCell = _containerElementParser.GetValue(element, "clientCell", "")
                                  let clientEmail = _containerElementParser.GetValue(element, "clientEmail", "")
                                  let clientAddress = _containerElementParser.GetValue(element, "clientAddress", "")
                                  let jobDateRequired = (System.DateTime?) element.Element("jobDateRequired") ?? System.DateTime.Now
                                  let jobNotes = _containerElementParser.GetValue(element, "jobNotes", "") ?? ""
                                  let jobReference = _containerElementParser.GetValue(element, "jobReference", "")
                                  let jobCode = _containerElementParser.GetValue(element, "jobCode", "")
                                  let quoteNumber = _containerElementParser.GetValue(element, "quoteNumber", "")
                                  let invoiceNumber = _containerElementParser.GetValue(element, "invoiceNumber", "")
                                  let deliveryAddress1 = _containerElementParser.GetValue(element, "deliveryAddress1", "")
                                  let deliveryAddress2 = _containerElementParser.GetValue(element, "deliveryAddress2", "")
                                  let deliveryAreaName = _containerElementParser.GetValue(element, "deliveryAreaName", "")
                                  let deliveryAreaCode = _containerElementParser.GetValue(element, "deliveryAreaCode", "")
                                  let deliveryProvince = _containerElementParser.GetValue(element, "deliveryProvince", "")
                                  let deliveryCountry = _containerElementParser.GetValue(element, "deliveryCountry", "")
                                  let deliveryGPSCoord = _containerElementParser.GetValue(element, "deliveryGPSCoord", "")
                                  let deliveryCharge = _containerElementParser.GetValue(element, "deliveryCharge", 0m)
                                  let isOptimizationDirty = _containerElementParser.GetValue(element, "isOptimizationDirty", true)
                                  let seed = _containerElementParser.GetValue(element, "seed", 0)
                                  select new
                                      {
                                          // Every let value is carried into this record so the
                                          // assignments below read one object; adding a field
                                          // means adding a let, a property here and an assignment
                                          // below.
                                          ClientName = clientName,
                                          VatNumber = vatNumber,
                                          ClientPhone = clientPhone,
                                          SelectedCustomerUid = selectedCustomerUid,
                                          ClientFax = clientFax,
                                          ClientCell = clientCell,
                                          ClientEmail = clientEmail,
                                          ClientAddress = clientAddress,
                                          JobDateRequired = jobDateRequired,
                                          JobNotes = jobNotes,
                                          JobReference = jobReference,
                                          JobCode = jobCode,
                                          QuoteNumber = quoteNumber,
                                          InvoiceNumber = invoiceNumber,
                                          DeliveryAddress1 = deliveryAddress1,
                                          DeliveryAddress2 = deliveryAddress2,
                                          DeliveryAreaName = deliveryAreaName,
                                          DeliveryAreaCode = deliveryAreaCode,
                                          DeliveryProvince = deliveryProvince,
                                          DeliveryCountry = deliveryCountry,
                                          DeliveryGPSCoord = deliveryGPSCoord,
                                          DeliveryCharge = deliveryCharge,
                                          IsOptimizationDirty = isOptimizationDirty,
                                          Seed = seed
                                      };
            // FirstOrDefault yields null only when no job element exists, which is the case the
            // check below handles.
            var jobDetails = jobDetailsQuery.FirstOrDefault();
            if (jobDetails == null)
            {
                return;
            }
            // The ?? "" guards turn any null string from the parser into an empty string, so these
            // string properties are never set to null here.
            job.Client.Name = jobDetails.ClientName ?? "";
            job.Client.VatNumber = jobDetails.VatNumber ?? "";
            job.Client.Phone = jobDetails.ClientPhone ?? "";
            job.Client.SelectedCustomerUid = jobDetails.SelectedCustomerUid ?? "";
            job.Client.Fax = jobDetails.ClientFax ?? "";
            job.Client.Cell = jobDetails.ClientCell ?? "";
            job.Client.Email = jobDetails.ClientEmail ?? "";
            job.Client.Address = jobDetails.ClientAddress ?? "";
            // The nullable cast gives null only for a missing element, which then falls back to
            // the current time; present but malformed text throws FormatException instead. Because
            // the writer stores only the date part, a loaded date normally carries a midnight
            // time, while the fallback carries the current clock time.
            job.Details.DateRequired = jobDetails.JobDateRequired;
            job.Details.Notes = jobDetails.JobNotes ?? "";
            job.Details.Reference = jobDetails.JobReference ?? "";
            job.Details.Code = jobDetails.JobCode ?? "";
            job.Details.QuoteNumber = jobDetails.QuoteNumber ?? "";
            job.Details.InvoiceNumber = jobDetails.InvoiceNumber ?? "";
            job.Delivery.Address1 = jobDetails.DeliveryAddress1 ?? "";
            job.Delivery.Address2 = jobDetails.DeliveryAddress2 ?? "";
            job.Delivery.AreaName = jobDetails.DeliveryAreaName ?? "";
            job.Delivery.AreaCode = jobDetails.DeliveryAreaCode ?? "";
            job.Delivery.Province = jobDetails.DeliveryProvince ?? "";
            job.Delivery.Country = jobDetails.DeliveryCountry ?? "";
            job.Delivery.GPSCoord = jobDetails.DeliveryGPSCoord ?? "";
            // These three non-string values are copied as the parser returned them; if it falls
            // back to the defaults passed above, a missing element means a zero charge, a job
            // marked as needing optimisation, and seed 0.
            job.Charges.Delivery = jobDetails.DeliveryCharge;
            job.IsOptimizationDirty = jobDetails.IsOptimizationDirty;
            job.Seed = jobDetails.Seed;
        }
    }
}
