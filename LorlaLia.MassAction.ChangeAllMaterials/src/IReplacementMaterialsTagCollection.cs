/*
 * Defines how job input items become a WPF composite collection of material tag entries, with a
 * flag that narrows the entries.
 */
using System.Collections.Generic;
using System.Windows.Data;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IReplacementMaterialsTagCollection
    {
        CompositeCollection Create(IEnumerable<IJobInputItem> items, bool changeAll);
    }
}
