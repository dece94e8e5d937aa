/*
 * Creates either the default or the prompting approach to adding an item.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.InputItems
{
    public interface IInputItemAddFactory
    {
        IInputItemAddApproach CreateDefault();

        IInputItemAddApproach CreatePrompt();
    }
}
