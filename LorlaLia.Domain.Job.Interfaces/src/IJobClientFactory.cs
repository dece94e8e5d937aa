/*
 * Creates an IClientDetails from the supplied ISaveState.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobClientFactory
    {
        IClientDetails Create(ISaveState saveState);
    }
}
