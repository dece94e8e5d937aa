/*
 * Applies one size replacement to each job input item, and calls Validate only on items whose
 * TryChangeItemSize reports that the change succeeded.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public   class JobInputItemSizeMassChanger : IJobInputItemSizeMassChanger
    {
        public void ChangePanelSize(IEnumerable<IJobInputItem> items , ISizeReplacementWrapper replacement)
        {
            foreach (var item in items)
            {
                // The item passes itself as the first argument.
                if (item.TryChangeItemSize(item, replacement))
                {
                    item.Validate();
                }
                
            }
        }
    }
}
