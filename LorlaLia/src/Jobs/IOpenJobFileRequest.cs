/*
 * Contract that opens a job from the given file name.
 */
namespace LorlaLia.Jobs
{
    public interface IOpenJobFileRequest
    {
        void CheckSavedAndOpenLorlaLia3Job(string fileName);
    }
}
