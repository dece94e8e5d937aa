/*
 * Describes a named bulk change that receives every job input item together with the currently
 * selected ones as two separate sequences.
 */
using System.Collections.Generic;

using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IMassChangeAction
    {
        string Name { get; }

        void Execute(
            IEnumerable<IJobInputItem> allItems,
            IEnumerable<IJobInputItem> selectedItems);
    }
}
