/*
 * Defines how a by-tag material mass-change view model is built from a tag collection builder, all
 * job input items and the selected ones.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IMaterialMassChangeByTagDialogFactory
    {
        MaterialMassChangeByTagViewModel Create(IReplacementMaterialsTagCollection materialsTagCollection, IEnumerable<IJobInputItem> items, IEnumerable<IJobInputItem> selectedItems);
    }
}
