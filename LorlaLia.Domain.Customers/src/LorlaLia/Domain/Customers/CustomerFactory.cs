/*
 * Builds customers blank with a fresh UID, as copies of another customer with or without a new
 * UID, or from a service XML string. Copies go through the static AutoMapper Mapper, and the
 * injected UID factory supplies every new id.
 */
using System.Xml.Linq;
using AutoMapper;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Customers
{
    public class CustomerFactory : ICustomerFactory
    {
        private readonly IUIDFactory uidFactory;

        public CustomerFactory(IUIDFactory uidFactory)
        {
            this.uidFactory = uidFactory;
        }

        #region Implementation of ICustomerFactory

        public ICustomer CopyExisting(ICustomer original)
        {
            // Reset wipes the static Mapper's whole configuration on every call before the map is
            // made again, so maps set up elsewhere on it do not survive a copy. ConstructUsing is
            // needed because the target type is an interface.
            Mapper.Reset();
            Mapper.CreateMap<ICustomer, ICustomer>()
                  .ConstructUsing((ResolutionContext resolutionContext) => new Customer());
            return Mapper.Map<ICustomer, ICustomer>(original);
        }

        public ICustomer CreateNewBasedOffExisting(ICustomer original)
        {
            // The copy still carries the original's UID. Giving it a new one lets both sit in the
            // customer list, which matches entries by UID.
            var copy = CopyExisting(original);
            copy.UID = uidFactory.Create();
            return copy;
        }

        public ICustomer Create()
        {
            return new Customer {UID = uidFactory.Create()};
        }

        public ICustomer CreateFromServiceXmlString(string xmlString)
        {
            var x = XElement.Parse(xmlString);
            // A missing element casts to null and falls back: a missing uidcu gets a fresh UID,
            // and any other missing field becomes an empty string. Area, AreaCode, Province and
            // DeliveryAddress2 come from PAddr4, PCode, PAddr2 and PAddr3. XElement.Parse throws
            // on malformed XML.
            return new Customer {UID = (string) x.Element("uidcu") ?? uidFactory.Create(),
                                 Name = (string) x.Element("cname") ?? "",
                                 Address = (string) x.Element("address") ?? "",
                                 Area = (string) x.Element("PAddr4") ?? "",
                                 Cell = (string) x.Element("cell") ?? "",
                                 AreaCode = (string) x.Element("PCode") ?? "",
                                 Country = (string) x.Element("country") ?? "",
                                 DeliveryAddress1 = (string) x.Element("altaddress") ?? "",
                                 DeliveryAddress2 = (string) x.Element("PAddr3") ?? "",
                                 Email = (string) x.Element("email") ?? "",
                                 Fax = (string) x.Element("fax") ?? "",
                                 Gps = (string) x.Element("gps") ?? "",
                                 Phone = (string) x.Element("phone") ?? "",
                                 VatNumber = (string) x.Element("vatno") ?? "",
                                 Province = (string) x.Element("PAddr2") ?? ""
                };
        }

        #endregion
    }
}
