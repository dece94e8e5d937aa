/*
 * The job's tree of input items: the top-level entries live in this list, the children of a group
 * in that group's own Items. The selection of the input items tab is kept here, and the moves,
 * deletes and duplicates act on it, reduced first so that a child whose group is also selected is
 * handled with its group.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using Microsoft.Practices.Prism;

namespace LorlaLia.InputItems
{
    public class InputItemCollection : GroupingObservableCollection, IInputItemCollection
    {
        private ObservableCollection<IDisplayItem> _selectedItems;

        public ObservableCollection<IDisplayItem> SelectedItems
        {
            get { return _selectedItems ?? (_selectedItems = new ObservableCollection<IDisplayItem>()); }
            set { _selectedItems = value; }
        }

        public void AddAtTopLevel(IDisplayItem item)
        {
            item.SetParent(null);
            Add(item);
        }

        public void AddItems(IEnumerable<IDisplayItem> items)
        {
            AddWithoutPrompt(items);
        }

        public void AddWithoutPrompt(IEnumerable<IDisplayItem> items)
        {
            var added = items.ToList();
            added.ForEach(AddAtTopLevel);
            Select(added);
        }

        public void InsertItems(IEnumerable<IDisplayItem> items)
        {
            AddWithoutPrompt(items);
        }

        public void Delete()
        {
            foreach (var item in GetDistinct(SelectedItems).ToList())
                RemoveFromContainer(item);
            SelectedItems.Clear();
        }

        /// <summary>
        /// Each selected group hands its children to the list that holds it, in its place.
        /// </summary>
        public void UnGroup()
        {
            foreach (var group in GetDistinct(SelectedItems).OfType<IGroupInputItem>().ToList())
            {
                var container = ContainerOf(group);
                var index = container.IndexOf(group);
                foreach (var child in group.Items.ToList())
                {
                    container.Insert(index++, child);
                    child.SetParent(group.Parent);
                }
                container.Remove(group);
            }
            SelectedItems.Clear();
        }

        /// <summary>
        /// A selected child goes up one level, just before the group that held it.
        /// </summary>
        public void MoveSelectedItemsOutOfGroup()
        {
            foreach (var item in GetMovableItems(SelectedItems).ToList())
            {
                var group = item.Parent;
                RemoveFromContainer(item);
                var container = ContainerOf(group);
                container.Insert(container.IndexOf(group), item);
                item.SetParent(group.Parent);
            }
        }

        public void MoveTo(IGroupInputItem group)
        {
            foreach (var item in GetDistinct(SelectedItems).Where(i => i != group).ToList())
            {
                RemoveFromContainer(item);
                group.Items.Add(item);
                item.SetParent(group);
            }
            group.Validate();
        }

        public void MoveSelectedItemsUp()
        {
            foreach (var items in SelectedByContainer())
                items.Key.MoveUp(items);
        }

        public void MoveSelectedItemsDown()
        {
            foreach (var items in SelectedByContainer())
                items.Key.MoveDown(items);
        }

        /// <summary>
        /// Each copy lands just after its original, in the same group, and becomes the selection.
        /// </summary>
        public void DuplicateSelectedItems()
        {
            var copies = new List<IDisplayItem>();
            foreach (var item in GetDistinct(SelectedItems).ToList())
            {
                var copy = item.Copy();
                var container = ContainerOf(item);
                container.Insert(container.IndexOf(item) + 1, copy);
                copy.SetParent(item.Parent);
                copies.Add(copy);
            }
            Select(copies);
        }

        public bool SelectedItemsBelongToSameGroup()
        {
            return InTheSameGroup(SelectedItems);
        }

        public bool OnlyChildrenSelected()
        {
            return SelectedItems.Any() && !AreAnyItemsTopLevelItems(SelectedItems);
        }

        public void UpdateItem(IDisplayItem item)
        {
            var existing = GetFlattenedCollection().First(i => i.UID == item.UID);
            var container = ContainerOf(existing);
            container[container.IndexOf(existing)] = item;
            item.SetParent(existing.Parent);
            Select(new[] { item });
        }

        public bool IsAParent(IDisplayItem item)
        {
            return item.IsAParent();
        }

        public IEnumerable<IJobInputItem> GetJobInputItems()
        {
            return GetNonParentsOf(this);
        }

        public IEnumerable<IJobInputItem> GetSelectedJobInputItems()
        {
            return GetNonParentsOf(GetDistinct(SelectedItems));
        }

        public IEnumerable<IDisplayItem> GetFlattenedCollection()
        {
            return GetAllItemsAndChildItemsAsFlattenedCollection(this);
        }

        public IEnumerable<IDisplayItem> GetHighestLevelItems()
        {
            return this.ToList();
        }

        public void ResetOptimizationDetails()
        {
            foreach (var item in GetJobInputItems())
                item.OptimizationDetails.Reset();
        }

        public bool Any()
        {
            return Count > 0;
        }

        /// <summary>
        /// The first entry after the selection, in the order the tree is shown, that is neither
        /// selected nor inside a selected group; failing that, the last such entry before it.
        /// </summary>
        public IDisplayItem GetClosestUnselectedItem()
        {
            var shown = InDisplayOrder(this).ToList();
            var selected = GetDistinct(SelectedItems).ToList();
            if (!selected.Any()) return null;
            var unselected = shown.Where(i => !IsWithin(i, selected)).ToList();
            var lastSelected = shown.FindLastIndex(i => selected.Contains(i));
            return unselected.FirstOrDefault(i => shown.IndexOf(i) > lastSelected) ?? unselected.LastOrDefault();
        }

        public IEnumerable<IJobInputItem> GetJobInputItemsToOptimize()
        {
            return GetJobInputItems().Where(i => i.IsValid);
        }

        private void Select(IEnumerable<IDisplayItem> items)
        {
            SelectedItems.Clear();
            SelectedItems.AddRange(items);
        }

        private IGroupingObservableCollection ContainerOf(IDisplayItem item)
        {
            return (item.Parent as IGroupInputItem)?.Items ?? this;
        }

        private void RemoveFromContainer(IDisplayItem item)
        {
            ContainerOf(item).Remove(item);
            item.Parent?.Validate();
        }

        private IEnumerable<IGrouping<IGroupingObservableCollection, IDisplayItem>> SelectedByContainer()
        {
            return GetDistinct(SelectedItems).ToList().GroupBy(ContainerOf);
        }

        private static IEnumerable<IDisplayItem> InDisplayOrder(IEnumerable<IDisplayItem> items)
        {
            foreach (var item in items)
            {
                yield return item;
                var group = item as IGroupInputItem;
                if (group == null) continue;
                foreach (var child in InDisplayOrder(group.Items))
                    yield return child;
            }
        }

        private static bool IsWithin(IDisplayItem item, ICollection<IDisplayItem> selected)
        {
            for (var current = item; current != null; current = current.Parent)
                if (selected.Contains(current)) return true;
            return false;
        }
    }
}
