/*
 * Contract for a job's editable list of display items, which groups can nest and which can be
 * enumerated as IDisplayItem. Several edits, such as Delete, UnGroup, the moves and the duplicate,
 * take no arguments, so they act on collection state such as SelectedItems, which callers set
 * first. Items can be read as only the top level, as a flattened list, or as job input items, with
 * separate subsets for the selection and for optimization.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IInputItemCollection : IEnumerable<IDisplayItem>
    {
        void AddAtTopLevel(IDisplayItem item);
        void AddItems(IEnumerable<IDisplayItem> items);
        void AddWithoutPrompt(IEnumerable<IDisplayItem> items);
        void InsertItems(IEnumerable<IDisplayItem> items);
        void Delete();
        void UnGroup();
        void MoveSelectedItemsOutOfGroup();
        void MoveTo(IGroupInputItem group);
        void MoveSelectedItemsUp();
        void MoveSelectedItemsDown();
        void DuplicateSelectedItems();
        ObservableCollection<IDisplayItem> SelectedItems { get; set; }
        bool SelectedItemsBelongToSameGroup();
        bool OnlyChildrenSelected();
        void UpdateItem(IDisplayItem item);
        bool IsAParent(IDisplayItem item);
        IEnumerable<IJobInputItem> GetJobInputItems();
        IEnumerable<IJobInputItem> GetSelectedJobInputItems();
        IEnumerable<IDisplayItem> GetFlattenedCollection();
        IEnumerable<IDisplayItem> GetHighestLevelItems();
        void ResetOptimizationDetails();
        bool Any();
        void Clear();
        IDisplayItem GetClosestUnselectedItem();
        IEnumerable<IJobInputItem> GetJobInputItemsToOptimize();
    }
}
