/*
 * Turns job input items into material tag wrappers typed as hardware material. Null items, items
 * with an empty tag and items that count as duplicates are skipped. The remaining items keep their
 * input order.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareTagParser : ITagParser
    {
        public HardwareTagParser()
        {
        }

        public IEnumerable<IMaterialTagWrapper> Parse(IEnumerable<IJobInputItem> items)
        {
            var wrappers = new List<IMaterialTagWrapper>();

            foreach (var inputItem in items)
            {
                // The item is cast directly, so only a null input item reaches the skip below.
                var item = (HardwareInputItem) inputItem;
                if (item == null)
                    continue;

                if (ItemNotValid(item))
                    continue;

                // The check runs against the wrappers collected so far, so the first item with a
                // given tag and UID is the one that is kept.
                if (IsDuplicate(wrappers, item))
                    continue;

                var hardwareMaterialTagWrapper = new MaterialTagWrapper(item.MaterialTag, item.MaterialUID, item.MaterialName, typeof(IHardwareMaterial));
                wrappers.Add(hardwareMaterialTagWrapper);
            }

            return wrappers;
        }

        private static bool ItemNotValid(HardwareInputItem inputItem)
        {
            return string.IsNullOrEmpty(inputItem.MaterialTag);
        }

        private static bool IsDuplicate(IEnumerable<IMaterialTagWrapper> wrappers, HardwareInputItem item)
        {
            // The tag and the UID must match the same wrapper. For example, with wrappers A/1 and
            // B/2 already collected, an item with tag A and UID 2 is kept.
            return wrappers.Any(i => i.Tag == item.MaterialTag && i.MaterialUID == item.MaterialUID);
        }
    }
}
