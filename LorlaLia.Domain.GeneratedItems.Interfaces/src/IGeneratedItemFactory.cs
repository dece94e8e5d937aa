/*
 * Sets what every item factory offers: an empty item, a new item based on an existing one, a copy
 * of an existing one, and an item built from a material.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemFactory
    {
        IGeneratedItem CreateBlank();
        IGeneratedItem CreateNewItemOffExisting(IGeneratedItem original);
        IGeneratedItem CopyExisting(IGeneratedItem original);
        IGeneratedItem Create(IMaterial material);
    }
}
