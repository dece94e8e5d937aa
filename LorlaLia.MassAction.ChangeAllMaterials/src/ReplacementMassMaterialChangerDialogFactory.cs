/*
 * Adapts the general mass-material dialog factory by adding the injected collection of available
 * replacement materials to every Create call. Callers then pass only the all and selected material
 * groups and the selected item count, and every dialog it builds offers the same replacement set.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{

    public class ReplacementMassMaterialChangerDialogFactory : IReplacementMassMaterialChangerDialogFactory
    {
        private readonly IMassMaterialChangerDialogFactory _generalMassMaterialChangerDialogFactory;
        private readonly IReplacementMaterialsCollection _availableReplacementMaterials;

        public ReplacementMassMaterialChangerDialogFactory(IMassMaterialChangerDialogFactory massMaterialChangerDialogFactory, IReplacementMaterialsCollection replacementMaterialsCollection)
        {
            _generalMassMaterialChangerDialogFactory = massMaterialChangerDialogFactory;
            _availableReplacementMaterials = replacementMaterialsCollection;
        }

        public MaterialMassChangeViewModel Create(IReplacementMaterialsGroupAsText allMaterials, IReplacementMaterialsGroupAsText selectedMaterials, int selectedItemCount)
        {
            return _generalMassMaterialChangerDialogFactory.Create(allMaterials, selectedMaterials, _availableReplacementMaterials, selectedItemCount);
        }


    }
}
