using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// The entries of a group, with the moves the group applies to a selection.
    /// </summary>
    public interface IGroupingObservableCollection : IList<IDisplayItem>
    {
        void MoveUp(IEnumerable<IDisplayItem> items);
        void MoveDown(IEnumerable<IDisplayItem> items);
        int GetLowestSelectedIndex(IEnumerable<IDisplayItem> items);
        IGroupInputItem GetParentGroupOf(IDisplayItem item);
        void Update(IDisplayItem item);
    }
}
