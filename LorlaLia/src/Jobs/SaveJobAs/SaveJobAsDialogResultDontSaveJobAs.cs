/*
 * The result of a cancelled Save As dialog; its Execute does nothing.
 */
using LorlaLia.Interfaces.Jobs.SaveJobAs;

namespace LorlaLia.Jobs.SaveJobAs
{
    public class SaveJobAsDialogResultDontSaveJobAs : ISaveJobAsDialogResult
    {
        public void Execute()
        {

        }
    }
}
