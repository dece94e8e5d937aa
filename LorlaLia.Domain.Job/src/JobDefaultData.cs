/*
 * Resets a job to its start-up values. It clears the job's items, then hands the client, details,
 * delivery address and charges each to its own injected default-data filler. Finally it marks the
 * job clean.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDefaultData : IJobDefaultData
    {
        public JobDefaultData(
            IJobClientDefaultData jobClientDefaultData,
            IJobDetailsDefaultData jobDetailsDefaultData,
            IJobDeliveryAddressDefaultData jobDeliveryAddressDefaultData,
            IJobChargesDefaultData jobChargesDefaultData)
        {
            this.jobClientDefaultData = jobClientDefaultData;
            this.jobDetailsDefaultData = jobDetailsDefaultData;
            this.jobDeliveryAddressDefaultData = jobDeliveryAddressDefaultData;
            this.jobChargesDefaultData = jobChargesDefaultData;
        }
        
        public void Make(IJob job)
        {
            // Items are cleared before any section is filled.
            job.Items.Clear();

            jobClientDefaultData.Make(job.Client);
            jobDetailsDefaultData.Make(job.Details);
            jobDeliveryAddressDefaultData.Make(job.Delivery);
            jobChargesDefaultData.Make(job.Charges);

            // MakeClean comes last because the fillers' assignments may have marked the job dirty.
            // Done any earlier, the freshly reset job would show as unsaved.
            job.SaveState.MakeClean();
        }
        
        private readonly IJobClientDefaultData jobClientDefaultData;
        private readonly IJobDetailsDefaultData jobDetailsDefaultData;
        private readonly IJobDeliveryAddressDefaultData jobDeliveryAddressDefaultData;
        private readonly IJobChargesDefaultData jobChargesDefaultData;
    }
}
