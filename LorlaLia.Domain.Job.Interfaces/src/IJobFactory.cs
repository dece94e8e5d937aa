/*
 * Resets an existing job instead of creating a new one, since Reset takes the job and returns
 * nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobFactory
    {
        void Reset(IJob job);
    }
}
