/*
 * Creates an IJobDetails from the supplied ISaveState.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobDetailsFactory
    {
        IJobDetails Create(ISaveState saveState);
    }
}
