/*
 * Declares a single call requesting that a given display item be added.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.InputItems
{
    public interface IAddInputItemRequest
    {
        void AddInputItem(IDisplayItem jobInputItem);
    }
}
