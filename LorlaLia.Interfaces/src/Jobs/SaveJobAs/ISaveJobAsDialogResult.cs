/*
 * Represents a save-as dialog outcome carried out by a parameterless Execute.
 */
namespace LorlaLia.Interfaces.Jobs.SaveJobAs
{
    public interface ISaveJobAsDialogResult
    {
        void Execute();
    }
}
