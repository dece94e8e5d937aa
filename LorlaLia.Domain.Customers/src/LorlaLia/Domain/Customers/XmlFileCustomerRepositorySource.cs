/*
 * Converts a customer collection to an XML file and back. Load parses the file with DTDs ignored
 * and no resolver, and takes every customer element anywhere in the tree. It reads fifteen named
 * child elements from each into a lazy projection, then copies each result into a new Customer
 * added to a Customers collection built with the environment. Save writes the same fields as child
 * elements under a root element that carries the version string as an attribute, creates the
 * target folder when it is missing, and passes the tree to the injected XML writer. Element names
 * come from the embedded string store by offset, so Load and Save must use the same offset for
 * each field.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using EmbeddedAssemblies;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Customers
{
    public class XmlFileCustomerRepositorySource : ICustomerRepositorySource
    {
        /// <summary>
        /// Its ToString() value is stamped on the root element on every save.
        /// </summary>
        private readonly IVersion _threadSafeVersion;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaXElement _lorlaLiaXElement;

        public XmlFileCustomerRepositorySource(IVersion version, ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaXElement lorlaLiaXElement)
        {
            _threadSafeVersion = version;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _lorlaLiaXElement = lorlaLiaXElement;
        }

        public ICustomers Load(string path)
        {
            if (!File.Exists(path))
            {
                // A missing file is not an error: an empty collection comes back, so the first run
                // starts with no customers.
                return new Customers(_lorlaLiaEnvironment);
            }

            XDocument doc;
            // DTD content is skipped and no external entities or schemas are fetched while
            // reading.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (var reader = XmlReader.Create(path, settings))
            {
                doc = XDocument.Load(reader);
            }
            var xCustomers = doc.Descendants(StringResolver.ResolveString(730));
            // Casting a missing element to string yields null and ?? turns that into an empty
            // string, so a file that lacks some fields still loads; the query is lazy and runs
            // inside the loop below.
            var customersResult = xCustomers.Select(x => new
                {
                    UID = (string)x.Element(StringResolver.ResolveString(433)) ?? "",
                    Name = (string)x.Element(StringResolver.ResolveString(440)) ?? "",
                    Address = (string)x.Element(StringResolver.ResolveString(449)) ?? "",
                    Email = (string)x.Element(StringResolver.ResolveString(469)) ?? "",
                    Cell = (string)x.Element(StringResolver.ResolveString(480)) ?? "",
                    Phone = (string)x.Element(StringResolver.ResolveString(508)) ?? "",
                    VatNumber = (string)x.Element(StringResolver.ResolveString(489)) ?? "",
                    Fax = (string)x.Element(StringResolver.ResolveString(519)) ?? "",
                    Address1 = (string)x.Element(StringResolver.ResolveString(634)) ?? "",
                    Address2 = (string)x.Element(StringResolver.ResolveString(667)) ?? "",
                    Area = (string)x.Element(StringResolver.ResolveString(560)) ?? "",
                    AreaCode = (string)x.Element(StringResolver.ResolveString(569)) ?? "",
                    Province = (string)x.Element(StringResolver.ResolveString(586)) ?? "",
                    Country = (string)x.Element(StringResolver.ResolveString(603)) ?? "",
                    Gps = (string)x.Element(StringResolver.ResolveString(618)) ?? ""
                });

            var customers = new Customers(_lorlaLiaEnvironment);
            foreach (var customer in customersResult)
            {
                // Address1 and Address2 from the file become DeliveryAddress1 and
                // DeliveryAddress2; every other field maps to the property of the same name.
                var newCustomer = new Customer
                    {
                        UID = customer.UID ?? "",
                        Name = customer.Name ?? "",
                        Address = customer.Address ?? "",
                        Email = customer.Email ?? "",
                        Cell = customer.Cell ?? "",
                        Phone = customer.Phone ?? "",
                        VatNumber = customer.VatNumber ?? "",
                        Fax = customer.Fax ?? "",
                        DeliveryAddress1 = customer.Address1 ?? "",
                        DeliveryAddress2 = customer.Address2 ?? "",
                        Area = customer.Area ?? "",
                        AreaCode = customer.AreaCode ?? "",
                        Province = customer.Province ?? "",
                        Country = customer.Country ?? "",
                        Gps = customer.Gps ?? ""
                    };

                customers.Add(newCustomer);
            }

            return customers;
        }

        public void Save(ICustomers customers, string path)
        {
            // The root name differs from the per-customer name; Load never checks the root and
            // finds customer elements at any depth.
            var xCustomers = new XElement(StringResolver.ResolveString(700));
            xCustomers.SetAttributeValue(StringResolver.ResolveString(747), _threadSafeVersion.ToString());
            foreach (var customer in customers)
            {
                // Load finds children by name, so the order written here need not match its read
                // order; null fields become empty elements, so every saved customer has all
                // fifteen children.
                var newCustomer = new XElement(StringResolver.ResolveString(730),
                                               new XElement(StringResolver.ResolveString(433), customer.UID ?? ""),
                                               new XElement(StringResolver.ResolveString(440), customer.Name ?? ""),
                                               new XElement(StringResolver.ResolveString(469), customer.Email ?? ""),
                                               new XElement(StringResolver.ResolveString(480), customer.Cell ?? ""),
                                               new XElement(StringResolver.ResolveString(508), customer.Phone ?? ""),
                                               new XElement(StringResolver.ResolveString(489), customer.VatNumber ?? ""),
                                               new XElement(StringResolver.ResolveString(519), customer.Fax ?? ""),
                                               new XElement(StringResolver.ResolveString(449), customer.Address ?? ""),
                                               new XElement(StringResolver.ResolveString(634), customer.DeliveryAddress1 ?? ""),
                                               new XElement(StringResolver.ResolveString(667), customer.DeliveryAddress2 ?? ""),
                                               new XElement(StringResolver.ResolveString(560), customer.Area ?? ""),
                                               new XElement(StringResolver.ResolveString(569), customer.AreaCode ?? ""),
                                               new XElement(StringResolver.ResolveString(586), customer.Province ?? ""),
                                               new XElement(StringResolver.ResolveString(603), customer.Country ?? ""),
                                               new XElement(StringResolver.ResolveString(618), customer.Gps ?? "")
                    );
                xCustomers.Add(newCustomer);
            }

            // The folder part of the path is created when absent, including any missing parent
            // folders, before the write.
            var fileInfo = new DirectoryInfo(Path.GetDirectoryName(path));
            if (!fileInfo.Exists)
            {
                fileInfo.Create();
            }

            _lorlaLiaXElement.Save(xCustomers, path);
        }
    }
}
