/*
 * Returns the given item itself, unedited, wrapped in a result that reports changes.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class NullItemEditSelector : IInputItemEditSelector
    {
        public IEditedInputItemResult EditItem(IDisplayItem jobInputItem)
        {
            return new EditedInputItemResultHasChanges(jobInputItem);
        }
    }
}
