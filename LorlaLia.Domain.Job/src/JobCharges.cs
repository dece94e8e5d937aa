/*
 * Holds the job's delivery charge and marks the shared save state dirty when the charge changes.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobCharges : IJobCharges
    {
        public JobCharges(ISaveState saveState)
        {
            this.saveState = saveState;
        }

        public decimal Delivery
        {
            get
            {
                return delivery;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 10.00 over 10 counts as no
                // change and does not dirty the job.
                if (delivery == value) return;
                delivery = value;
                saveState.MakeDirty();
            }
        }

        private decimal delivery;
        private readonly ISaveState saveState;
    }
}
