/*
 * Opens a job file from its full path and returns nothing.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobOpenFile
    {
        void OpenFile(string fileNameWithPath);
    }
}
