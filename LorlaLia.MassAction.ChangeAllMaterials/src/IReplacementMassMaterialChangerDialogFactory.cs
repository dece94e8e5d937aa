/*
 * Defines how a material mass-change view model is built from full and selected text material
 * groups and the selected item count.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IReplacementMassMaterialChangerDialogFactory
    {
        MaterialMassChangeViewModel Create(IReplacementMaterialsGroupAsText allMaterials, IReplacementMaterialsGroupAsText selectedMaterials, int selectedItemCount);
    }
}
