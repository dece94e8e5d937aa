/*
 * Applies default values to a whole job, changing it in place because Make returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobDefaultData
    {
        void Make(IJob job);
    }
}
