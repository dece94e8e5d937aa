/*
 * Asks the open job question and returns nothing.
 */
namespace LorlaLia.Interfaces.Jobs.OpenJob
{
    public interface IOpenJobDialog
    {
        void AskQuestion();
    }
}
