/*
 * Turns one edging input item into generated material items. Build asks the items factory for a
 * new collection. It then looks up the edging material by the item's MaterialUID. If the lookup
 * returns null, the empty collection is returned. Otherwise one generated edging item is built
 * from the material and the item's length and other values, and added to the collection.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class GeneratedMaterialBuilder : IGeneratedMaterialBuilder
    {
        private readonly IGeneratedItemEdgingFactory generatedEdgingItemFactory;
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;
        private readonly IGeneratedItemsFactory generatedItemsFactory;

        public GeneratedMaterialBuilder(IGeneratedItemEdgingFactory generatedEdgingItemFactory, IMaterials<IEdgingMaterial> edgingMaterials, IGeneratedItemsFactory generatedItemsFactory)
        {
            this.generatedEdgingItemFactory = generatedEdgingItemFactory;
            this.edgingMaterials = edgingMaterials;
            this.generatedItemsFactory = generatedItemsFactory;
        }

        public IGeneratedItems Build(EdgingInputItem edgingInputItem)
        {
            var generatedItems = generatedItemsFactory.Create();
            var edgingMaterial = edgingMaterials.GetMaterialByUID(edgingInputItem.MaterialUID);
            // A missing material gives an empty result rather than an exception, so callers must
            // handle a collection with no items.
            if (edgingMaterial == null) return generatedItems;
            // The name, quantity and root parent UID are carried over unchanged.
            var generatedEdgingItem = generatedEdgingItemFactory.Create(edgingMaterial, edgingInputItem.Length, edgingInputItem.Name, edgingInputItem.Quantity, edgingInputItem.RootParentUID);
            generatedItems.Add(generatedEdgingItem);
            return generatedItems;
        }
    }
}
