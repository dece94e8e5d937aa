/*
 * Declares a single parameterless call that triggers adding an input item.
 */
namespace LorlaLia.Interfaces
{
    public interface IInputItemsAdder
    {
        void TriggerAddInputItem();
    }
}
