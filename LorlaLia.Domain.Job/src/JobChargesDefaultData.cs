/*
 * Copies the startup delivery charge from delivery settings onto a job's charges. With JobCharges,
 * this marks the job unsaved only when the charge actually differs.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobChargesDefaultData : IJobChargesDefaultData
    {
        public JobChargesDefaultData(ISettingsDelivery settingsDelivery)
        {
            this.settingsDelivery = settingsDelivery;
        }

        public void Make(IJobCharges jobCharges)
        {
            jobCharges.Delivery = settingsDelivery.StartupDeliveryCharge;
        }

        private readonly ISettingsDelivery settingsDelivery;
    }
}
