/*
 * Defines how a panel size mass-change view model is built from all job input items, the selected
 * items and a header.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IPanelSizeMassChangeDialogFactory
    {
        PanelSizeMassChangeViewModel Create(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems, string header);
    }
}
