/*
 * Asks the save-as question and returns a result object to execute.
 */
namespace LorlaLia.Interfaces.Jobs.SaveJobAs
{
    public interface ISaveJobAsDialog
    {
        ISaveJobAsDialogResult AskQuestion();
    }
}
