/*
 * Defines a dialog that takes full and selected text material groups plus the selected item count
 * and returns a replacement response.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IReplaceExistingMaterialsDialog
    {
        ReplaceMaterialsResponse Show(IReplacementMaterialsGroupAsText allMaterials, IReplacementMaterialsGroupAsText selectedMaterials, int selectedItemCount);
    }
}
