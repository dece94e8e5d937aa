/*
 * Fills an existing IJobDetails with default values; Make returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobDetailsDefaultData
    {
        void Make(IJobDetails jobDetails);
    }
}
