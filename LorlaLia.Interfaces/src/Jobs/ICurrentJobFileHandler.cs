/*
 * Reports whether the current job has been saved.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface ICurrentJobFileHandler
    {
        bool CurrentJobSaved();
    }
}
