/*
 * Copies a job's delivery charge into a property. DeliveryCharge stays 0 until GetChargesFromJob
 * is called, and each call reads the job's current value again.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class ProcessedJobResultsCharges : IProcessedJobResultsCharges
    {
        private readonly IJob _job;

        public ProcessedJobResultsCharges(IJob job)
        {
            _job = job;
        }

        public void GetChargesFromJob()
        {
            DeliveryCharge = _job.Charges.Delivery;
        }

        public decimal DeliveryCharge { get; private set; }
    }
}
