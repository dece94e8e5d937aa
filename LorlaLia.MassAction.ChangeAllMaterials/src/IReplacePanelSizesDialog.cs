/*
 * Defines a dialog that takes all and selected job input items plus a header and returns a panel
 * size replacement response.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IReplacePanelSizesDialog
    {
        ReplacePanelSizesResponse Show(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems, string header);
    }
}
