/*
 * Defines how a material mass-change view model is built from a full and a selected group of text
 * replacement materials, a replacement materials collection and the selected item count.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IMassMaterialChangerDialogFactory
    {
        MaterialMassChangeViewModel Create(IReplacementMaterialsGroupAsText allMaterials, IReplacementMaterialsGroupAsText selectedMaterials, IReplacementMaterialsCollection materialsCollection, int selectedItemCount);
    }
}
