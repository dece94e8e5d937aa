/*
 * Creates an IAddress from the supplied ISaveState.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobAddressFactory
    {
        IAddress Create(ISaveState saveState);
    }
}
