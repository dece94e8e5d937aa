/*
 * Holds the display list of cut parts and groups, and works out from a user selection which
 * entries to move, compare, flatten or copy. GetHighestItems and GetDistinct reduce a selection so
 * that a child is dropped when its enclosing group is also selected. MoveUp, MoveDown,
 * InTheSameGroup, GetMovableItems and Clone build on that reduced selection. Most helpers match
 * items by UID, but IndexOf and Distinct use default equality. Flattening writes RootParentUID on
 * the items it visits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Domain.Job;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class GroupingObservableCollection : ObservableCollection<IDisplayItem>, IGroupingObservableCollection
    {
        public void AddRange(IEnumerable<IDisplayItem> items)
        {
            foreach (var item in items)
                Add(item);
        }

        public void MoveDown(IEnumerable<IDisplayItem> items)
        {
            // Works bottom-up so adjacent selected items keep their order. With selected indices 2
            // and 3, the item at 3 goes to 4 first, then the one at 2 goes to 3. Top-down would
            // swap the two and then swap them back.
            var toMove = items.OrderByDescending(IndexOf).ToList();

            while (toMove.Any())
            {
                var item = toMove.First();
                toMove.Remove(item);
                var idx = this.IndexOf(item);
                // An item that is already last ends the whole move, so the remaining selected
                // items stay where they are.
                if (idx >= (Items.Count - 1)) return;
                RemoveAt(idx);
                Insert(idx + 1, item);
            }
        }

        public void MoveUp(IEnumerable<IDisplayItem> items)
        {
            // Works top-down for the same reason as MoveDown. With indices 3 and 4, the item at 3
            // goes to 2, then the one at 4 goes to 3.
            var toMove = items.OrderBy(IndexOf).ToList();

            while (toMove.Any())
            {
                var item = toMove.First();
                toMove.Remove(item);
                var idx = this.IndexOf(item);
                // An item at the top, or one not found (index -1), ends the whole move and leaves
                // the rest unmoved.
                if (idx <= 0) return;
                RemoveAt(idx);
                Insert(idx - 1, item);
            }
        }

        public int GetLowestSelectedIndex(IEnumerable<IDisplayItem> items)
        {
            // The appended int.MaxValue keeps Min from throwing, so an empty selection returns
            // int.MaxValue. An item not in the list gives -1, which is clamped to 0 below.
            var result = items.Select(IndexOf).Concat(new[] { int.MaxValue }).Min();
            return result < 0 ? 0 : result;
        }

        public bool InTheSameGroup(IEnumerable<IDisplayItem> items)
        {
            // An empty selection counts as not sharing a group.
            if (!items.Any()) return false;

            // The group of the first topmost item is the reference. Every distinct item must have
            // that same group object, where null stands for ungrouped items or groups with no
            // parent.
            var highestItems = GetHighestItems(items);
            var highestItem = highestItems.First();
            var parent = GetParentGroupOf(highestItem);

            return GetDistinct(items).All(i => parent == GetParentGroupOf(i));
        }

        /// <summary>
        /// Returns null for ungrouped items and for groups with no parent. For a child it returns
        /// the child's Parent as a group, and otherwise the item itself viewed as a group.
        /// </summary>
        public IGroupInputItem GetParentGroupOf(IDisplayItem item)
        {
            if (item.IsUngrouped()) return null;
            if (item.IsOnlyAParent()) return null;
            if (item.IsAChild())
            {
                var idi = item.Parent;
                return idi as IGroupInputItem;
            }
            return item as IGroupInputItem;
        }

        public IEnumerable<IDisplayItem> GetDistinct(IEnumerable<IDisplayItem> items)
        {
            var parents = OnlyParents(items);
            var highestParents = GetHighestItems(parents);
            var withoutSelectedParents = CheckForParents(items);

            // Example: selecting group G and its child C drops C from the first list, while G
            // arrives from both lists; Distinct removes the second G.
            return withoutSelectedParents.Concat(highestParents).Distinct();
        }

        public IEnumerable<IDisplayItem> GetHighestItems(IEnumerable<IDisplayItem> items)
        {
            var result = new List<IDisplayItem>();

            foreach (var item in items)
            {
                // Each item climbs to its highest ancestor that is itself selected. Results are
                // de-duplicated by UID, so a child and its selected parent yield the parent once.
                var highestItem = GetPositionOfHighestItemInGroup(item, items);
                if (!result.Any(i => i.UID == highestItem.UID))
                {
                    result.Add(highestItem);
                }
            }

            return result;
        }

        public IEnumerable<IDisplayItem> GetMovableItems(IEnumerable<IDisplayItem> items)
        {
            var distinctItems = GetDistinct(items);
            // Top-level entries are removed, leaving only entries nested in a group.
            var onlyChildren = OnlyChildren(distinctItems);

            return onlyChildren;
        }

        public bool AreAnyItemsTopLevelItems(IEnumerable<IDisplayItem> items)
        {
            return items.Any(i => i.IsTopLevelItem());
        }

        public IEnumerable<IDisplayItem> GetAllItemsAndChildItemsAsFlattenedCollection(IEnumerable<IDisplayItem> items)
        {
            var flattenedCollection = new List<IDisplayItem>();
            flattenedCollection.AddRange(items);

            foreach (var item in items)
            {
                var currentUID = item.UID;
                // Passing the top item's UID down stamps every descendant, however deep, with that
                // UID rather than its direct parent's.
                var current = GetUidAndChildren(item, currentUID);
                flattenedCollection.AddRange(current);
            }

            return flattenedCollection;
        }

        public IEnumerable<IJobInputItem> GetNonParentsOf(IEnumerable<IDisplayItem> items)
        {
            // Groups are dropped, and entries that are not IJobInputItem are filtered out after
            // the as-cast.
            return GetAllItemsAndChildItemsAsFlattenedCollection(items).ToList().Where(i => !i.IsAParent()).Select(i => i as IJobInputItem).Where(i => i != null);
        }

        public void Update(IDisplayItem item)
        {
            var existing = GetExistingItem(item);
            var idx = IndexOf(existing);
            // Setting by index replaces the entry in place, so it keeps its position.
            this[idx] = item;
        }

        public IEnumerable<IDisplayItem> Clone(IEnumerable<IDisplayItem> items)
        {
            var result = new List<IDisplayItem>();
            var distinctItems = GetDistinct(items);
            // Only the reduced selection is cloned, so a selected child of a selected group is not
            // copied separately. Each item must implement ICloneable or the cast throws.
            result.AddRange(distinctItems.Select(i => (IDisplayItem) ((ICloneable) i).Clone()));
            return result;
        }

        private IDisplayItem GetExistingItem(IDisplayItem item)
        {
            // Single throws unless exactly one entry has the UID.
            return this.Single(i => i.UID == item.UID);
        }

        private static bool IsNotIn(IEnumerable<IDisplayItem> selectedItems, IDisplayItem item)
        {
            return selectedItems.All(i => i.UID != item.UID);
        }

        private static IEnumerable<IDisplayItem> OnlyChildren(IEnumerable<IDisplayItem> items)
        {
            return items.Where(i => !i.IsTopLevelItem());
        }

        private static IEnumerable<IDisplayItem> OnlyParents(IEnumerable<IDisplayItem> items)
        {
            return items.Where(i => i.IsAParent());
        }

        private IEnumerable<IDisplayItem> CheckForParents(IEnumerable<IDisplayItem> items)
        {
            var result = new List<IDisplayItem>();
            var parents = OnlyParents(items);

            foreach (var item in items)
            {
                if (!item.IsAChild()) 
                    result.Add(item);
                else
                {
                    // True when the child's parent is not among the selected parents; such
                    // children are kept.
                    var isChildOfSelected = parents.All(i => i.UID != item.Parent.UID);
                    if (isChildOfSelected)
                        result.Add(item);
                }
            }
            
            return result;
        }

        private IEnumerable<IDisplayItem> GetUidAndChildren(IDisplayItem item, string rootParentUid)
        {
            // Every visited item, including the starting item and nested groups, has its
            // RootParentUID cleared.
            item.RootParentUID = null;

            if (!item.IsAParent()) 
                return new List<IDisplayItem>();

            var idi = (IGroupInputItem)item;
            var result = new List<IDisplayItem>();
            // GetChildren is lazy, so the children are stamped when AddRange enumerates it here.
            // Nested groups are stamped here and then cleared by the recursive call below, so only
            // non-group descendants keep the root UID.
            result.AddRange(GetChildren(idi, rootParentUid));

            foreach (var i in idi.Items.Where(i => i.IsAParent()))
            {
                var current = GetUidAndChildren(i, rootParentUid);
                result.AddRange(current);
            }

            return result;
        }

        private static IEnumerable<IDisplayItem> GetChildren(IGroupInputItem parent, string rootParentUid)
        {
            var list = parent.Items.Select(item =>
            {
                item.RootParentUID = rootParentUid;
                return item;
            });
            return list;
        }

        private IDisplayItem GetPositionOfHighestItemInGroup(IDisplayItem item, IEnumerable<IDisplayItem> items)
        {
            // Recursion stops at an item with no group, or whose group is not in the selection.
            var parent = GetParentGroupOf(item);
            if (parent == null) return item;

            if (items.Any(i => i.UID == parent.UID))
                return GetPositionOfHighestItemInGroup(parent, items);

            return item;
        }
        
    }
}
