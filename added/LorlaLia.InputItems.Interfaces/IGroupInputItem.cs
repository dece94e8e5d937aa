using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// A group of entries in the job's item tree.
    /// </summary>
    public interface IGroupInputItem : IDisplayItem
    {
        IGroupingObservableCollection Items { get; }
        void Add(IDisplayItem item);
        void AddRange(IEnumerable<IDisplayItem> items);
    }
}
