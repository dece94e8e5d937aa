/*
 * Turns one panel input item into the generated-items collection used for optimisation. The
 * collection holds a single panel item built from the panel's material and edging UIDs, sizes,
 * quantity, rotation, holes, grooving and parent UID.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class GeneratedMaterialBuilder : IGeneratedMaterialBuilder
    {
        private readonly IGeneratedItemPanelFactory _generatedPanelItemFactory;
        private readonly IGeneratedItemsFactory _generatedItemsFactory;

        public GeneratedMaterialBuilder(IGeneratedItemPanelFactory generatedPanelItemFactory, IGeneratedItemsFactory generatedItemsFactory)
        {
            _generatedPanelItemFactory = generatedPanelItemFactory;
            _generatedItemsFactory = generatedItemsFactory;
        }

        public IGeneratedItems Build(PanelInputItem panelInputItem)
        {
            var generatedItems = _generatedItemsFactory.Create();
            // Arguments are positional, with the adjusted height and width before the entered
            // height and width, so their order must match the factory's parameters exactly.
            var generatedPanelItem = _generatedPanelItemFactory.Create(panelInputItem.MaterialUID,
                panelInputItem.EdgeLength1MaterialUID, panelInputItem.EdgeLength2MaterialUID,
                panelInputItem.EdgeWidth1MaterialUID, panelInputItem.EdgeWidth2MaterialUID,
                panelInputItem.AdjustedPanelHeight, panelInputItem.AdjustedPanelWidth, panelInputItem.Height,
                panelInputItem.Width, panelInputItem.Quantity, panelInputItem.UID,
                panelInputItem.Notes, panelInputItem.Name,
                panelInputItem.CanRotate, panelInputItem.HolesWidth1, panelInputItem.HolesWidth2,
                panelInputItem.HolesLength1, panelInputItem.HolesLength2,
                panelInputItem.GroovingWidth1, panelInputItem.GroovingWidth2, panelInputItem.GroovingLength1,
                panelInputItem.GroovingLength2, panelInputItem.RootParentUID);
            // Setting Name after creation leaves the item with the panel's name, whatever the
            // factory did with the name it was given.
            generatedPanelItem.Name = panelInputItem.Name;
            generatedItems.Add(generatedPanelItem);
            return generatedItems;
        }
    }
}
