/*
 * Declares a single parameterless call that saves the job before a prompt to open a new file.
 */
namespace LorlaLia.Interfaces.Jobs.SaveJobAs
{
    public interface ISaveJobBeforePromptingOpeningNewFileService
    {
        void Execute();
    }
}
