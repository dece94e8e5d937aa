/*
 * Looks up cached display item details by input item type, falling back to a default, and updates
 * the cache from an added item.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.InputItems
{
    public interface ILastAddedItemCache
    {
        IDisplayItem GetItemDetailsFromCacheOrDefault(string inputItemType);

        void UpdateLastAddedItemTypeCache(IDisplayItem addedItem);
    }
}
