/*
 * Copies the seven startup delivery-address values from the delivery settings onto an address, one
 * setter per field.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDeliveryAddressDefaultData : IJobDeliveryAddressDefaultData
    {
        #region Members

        private readonly ISettingsDelivery _settingsDelivery;

        #endregion Members

        public JobDeliveryAddressDefaultData(ISettingsDelivery settingsDelivery)
        {
            _settingsDelivery = settingsDelivery;
        }

        #region Operations

        public void Make(IAddress address)
        {
            // Each assignment uses the address's guarded setter, so only fields whose value
            // actually changes mark the save state dirty.
            address.Address1 = _settingsDelivery.StartupDeliveryAddress1;
            address.Address2 = _settingsDelivery.StartupDeliveryAddress2;

            address.AreaCode = _settingsDelivery.StartupDeliveryAreaCode;
            address.AreaName = _settingsDelivery.StartupDeliveryAreaName;
            address.Country = _settingsDelivery.StartupDeliveryCountry;
            address.GPSCoord = _settingsDelivery.StartupDeliveryGPSCoord;
            // Values are copied as given, so null or empty settings entries overwrite whatever the
            // address held before.
            address.Province = _settingsDelivery.StartupDeliveryProvince;
        }

        #endregion Operations

    }
}
