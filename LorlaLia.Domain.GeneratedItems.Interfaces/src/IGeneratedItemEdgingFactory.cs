/*
 * Adds a way to build an edging item from a material, length, name, quantity and parent UID.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemEdgingFactory  : IGeneratedItemFactory
    {
        IGeneratedItem Create(IMaterial material, double length, string name, int quantity, string rootParentUID);
    }
}
