/*
 * Fills an existing IAddress with default values; Make returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobDeliveryAddressDefaultData
    {
        void Make(IAddress address);
    }
}
