/*
 * Fills an existing IClientDetails with default values; Make returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobClientDefaultData
    {
        void Make(IClientDetails clientDetails);
    }
}
