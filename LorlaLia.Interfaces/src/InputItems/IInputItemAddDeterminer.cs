/*
 * Decides between default and prompted adding and returns the approach to use.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.InputItems
{
    public interface IInputItemAddDeterminer
    {
        IInputItemAddApproach DetermineDefaultOrPrompt();
    }
}
