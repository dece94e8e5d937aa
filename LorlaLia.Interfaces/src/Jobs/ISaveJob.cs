/*
 * Declares a single parameterless call that saves the job.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface ISaveJob
    {
        void Save();
    }
}
