/*
 * Copies the startup delivery address fields onto a job's address, one setting per property. It
 * reads the same ISettingsDelivery interface that JobChargesDefaultData uses for the charge. With
 * JobAddress, each assignment that changes a field marks the job unsaved.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDeliveryAddressDefaultData : IJobDeliveryAddressDefaultData
    {
        public JobDeliveryAddressDefaultData(ISettingsDelivery settingsDelivery)
        {
            this.settingsDelivery = settingsDelivery;
        }

        public void Make(IAddress address)
        {
            address.Address1 = settingsDelivery.StartupDeliveryAddress1;
            address.Address2 = settingsDelivery.StartupDeliveryAddress2;
            address.AreaCode = settingsDelivery.StartupDeliveryAreaCode;
            address.AreaName = settingsDelivery.StartupDeliveryAreaName;
            address.Country = settingsDelivery.StartupDeliveryCountry;
            address.GPSCoord = settingsDelivery.StartupDeliveryGPSCoord;
            address.Province = settingsDelivery.StartupDeliveryProvince;
        }
        
        private readonly ISettingsDelivery settingsDelivery;
    }
}
