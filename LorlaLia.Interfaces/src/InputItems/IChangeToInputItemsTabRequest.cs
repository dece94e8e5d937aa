/*
 * Declares a single parameterless call requesting a switch to the input items tab.
 */
namespace LorlaLia.Interfaces.InputItems
{
    public interface IChangeToInputItemsTabRequest
    {
        void ChangeToInputItemsTab();
    }
}
