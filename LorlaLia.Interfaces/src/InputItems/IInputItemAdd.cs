/*
 * Adds an item of a named type; quantity defaults to one when called through this interface.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.InputItems
{
    public interface IInputItemAdd
    {
        IAddedInputItemResult AddItem(string itemType, int quantity = 1);
    }
}
