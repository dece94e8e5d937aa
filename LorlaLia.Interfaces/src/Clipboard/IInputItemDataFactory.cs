/*
 * Produces an input item data collection through a parameterless Create call.
 */
namespace LorlaLia.Interfaces.Clipboard
{
    public interface IInputItemDataFactory
    {
        IInputItemData Create();
    }
}
