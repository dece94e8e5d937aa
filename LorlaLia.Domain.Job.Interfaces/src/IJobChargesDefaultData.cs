/*
 * Fills an existing IJobCharges with default values; Make returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobChargesDefaultData
    {
        void Make(IJobCharges jobCharges);
    }
}
