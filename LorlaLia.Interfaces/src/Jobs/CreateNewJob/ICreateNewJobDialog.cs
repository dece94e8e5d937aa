/*
 * Asks the new job question and returns a result object to execute.
 */
namespace LorlaLia.Interfaces.Jobs.CreateNewJob
{
    public interface ICreateNewJobDialog
    {
        INewJobDialogResult AskQuestion();
    }
}
