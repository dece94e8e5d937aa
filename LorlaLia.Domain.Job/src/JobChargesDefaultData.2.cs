/*
 * Fills a job's charges with startup values taken from the delivery settings; it is one of the
 * helpers JobDefaultData calls.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobChargesDefaultData : IJobChargesDefaultData
    {
        #region Members

        private readonly ISettingsDelivery _settingsDelivery;

        #endregion Members

        public JobChargesDefaultData(ISettingsDelivery settingsDelivery)
        {
            _settingsDelivery = settingsDelivery;
        }

        #region Operations

        public void Make(IJobCharges jobCharges)
        {
            // Goes through the Delivery setter, so a value that differs from the current one marks
            // the charges' save state dirty.
            jobCharges.Delivery = _settingsDelivery.StartupDeliveryCharge;
        }

        #endregion Operations
    }
}
