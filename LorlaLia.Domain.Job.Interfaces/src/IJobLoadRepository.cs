/*
 * Loads from a full file path and returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobLoadRepository
    {
        void Load(string fileNameWithPath);
    }
}
