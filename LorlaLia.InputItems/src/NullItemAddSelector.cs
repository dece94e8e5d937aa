/*
 * Answers every add request with a new NullInputItem and ignores the item passed in.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class NullItemAddSelector : IInputItemAddSelector
    {
        public IAddedInputItemResult AddItem(IDisplayItem jobInputItem)
        {
            return new AddedInputItemResult(new NullInputItem());
        }
    }
}
