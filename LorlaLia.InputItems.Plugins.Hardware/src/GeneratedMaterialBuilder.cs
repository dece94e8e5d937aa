/*
 * Builds the generated-items collection for one hardware input item. The injected factories create
 * an empty collection and a single hardware entry. The entry is built from the item's material
 * UID, material tag, quantity, own UID and root-parent UID. The collection returned always holds
 * exactly that one entry.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class GeneratedMaterialBuilder : IGeneratedMaterialBuilder
    {
        private readonly IGeneratedItemHardwareFactory _generatedHardwareItemFactory;
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly IGeneratedItemsFactory _generatedItemsFactory;

        public GeneratedMaterialBuilder(IGeneratedItemHardwareFactory generatedHardwareItemFactory,
            IMaterials<IHardwareMaterial> hardwareMaterials, IGeneratedItemsFactory generatedItemsFactory)
        {
            _generatedHardwareItemFactory = generatedHardwareItemFactory;
            _hardwareMaterials = hardwareMaterials;
            _generatedItemsFactory = generatedItemsFactory;
        }

        public IGeneratedItems Build(HardwareInputItem hardwareInputItem)
        {
            var newGeneratedItems = _generatedItemsFactory.Create();

            // The arguments are passed by position: material UID, material tag, quantity, item
            // UID, root-parent UID.
            var generatedItem =
                _generatedHardwareItemFactory.Create(hardwareInputItem.MaterialUID,
                    hardwareInputItem.MaterialTag, hardwareInputItem.Quantity, hardwareInputItem.UID,
                    hardwareInputItem.RootParentUID);

            newGeneratedItems.Add(generatedItem);

            return newGeneratedItems;
        }
    }
}
