/*
 * Defines a dialog that takes all and selected job input items and returns a response of material
 * wrappers for replacement.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IReplaceExistingMaterialsByTagDialog
    {
        ReplaceMaterialWrappersResponse Show(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems);
    }
}
