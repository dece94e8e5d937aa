/*
 * Resets a job to its startup state by clearing its items and running four part-specific
 * default-data helpers on client, details, delivery address and charges. It then cleans the save
 * state, so a freshly defaulted job counts as unsaved-change-free even though the helpers'
 * assignments went through dirty-marking setters.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDefaultData : IJobDefaultData
    {
        #region Members

        private readonly IJobClientDefaultData _jobClientDefaultData;
        private readonly IJobDetailsDefaultData _jobDetailsDefaultData;
        private readonly IJobDeliveryAddressDefaultData _jobDeliveryAddressDefaultData;
        private readonly IJobChargesDefaultData _jobChargesDefaultData;

        #endregion Members

        public JobDefaultData(
            IJobClientDefaultData jobClientDefaultData,
            IJobDetailsDefaultData jobDetailsDefaultData,
            IJobDeliveryAddressDefaultData jobDeliveryAddressDefaultData,
            IJobChargesDefaultData jobChargesDefaultData)
        {
            _jobClientDefaultData = jobClientDefaultData;
            _jobDetailsDefaultData = jobDetailsDefaultData;
            _jobDeliveryAddressDefaultData = jobDeliveryAddressDefaultData;
            _jobChargesDefaultData = jobChargesDefaultData;
        }

        #region Operations

        public void Make(IJob job)
        {
            // Items are cleared first, so a job built from defaults starts with no input items.
            job.Items.Clear();

            _jobClientDefaultData.Make(job.Client);
            // The details helper runs the code generator, so every Make call advances the job-code
            // counter.
            _jobDetailsDefaultData.Make(job.Details);
            _jobDeliveryAddressDefaultData.Make(job.Delivery);
            _jobChargesDefaultData.Make((job.Charges));

            // Must run after all four helpers; cleaning earlier would be undone by setters that
            // call MakeDirty when the defaults differ from current values.
            job.SaveState.MakeClean();
        }

        #endregion Operations

    }
}
