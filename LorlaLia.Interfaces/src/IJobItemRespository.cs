/*
 * Declares parameterless Open and Save calls for the job item store.
 */
namespace LorlaLia.Interfaces
{
    public interface IJobItemRespository
    {
        void Open();

        void Save();
    }
}
