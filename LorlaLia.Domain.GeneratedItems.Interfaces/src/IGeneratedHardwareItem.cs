/*
 * Describes produced hardware, which can be cloned and have its material, quantity, source item
 * and notes reset in one call.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedHardwareItem : IGeneratedItem
    {
        IMaterial Material { get; }
        IGeneratedHardwareItem  Clone();
        void SetMaterialDetails(string materialUID, int quantity, string jobInputItemUID, string notes);
    }
}
