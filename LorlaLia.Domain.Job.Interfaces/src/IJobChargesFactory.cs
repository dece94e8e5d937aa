/*
 * Creates an IJobCharges from the supplied ISaveState.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobChargesFactory
    {
        IJobCharges Create(ISaveState saveState);
    }
}
