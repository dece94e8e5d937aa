/*
 * Holds the job's delivery charge and marks the shared save state dirty only when the decimal
 * actually changes.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobCharges : IJobCharges
    {
        #region Members

        private decimal _delivery;
        private readonly ISaveState _saveState;

        #endregion Members

        public JobCharges(ISaveState saveState)
        {
            _saveState = saveState;
        }


        public decimal Delivery
        {
            get { return _delivery; }
            set
            {
                // Decimal == compares numeric value, not scale: changing 5.0m to 5.00m counts as
                // equal and does not dirty the job.
                if (_delivery == value)
                    return;

                _delivery = value;
                _saveState.MakeDirty();
            }
        }
    }
}
