/*
 * Extension methods that classify a display item by its Level (Ungrouped, Parent, Child or
 * ParentChild). The "Only" checks each match a single level. IsAParent and IsAChild also accept
 * ParentChild, so an item at that level counts as both a parent and a child. IsGrandParentless
 * follows the Parent links instead of reading Level.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job
{
    public static class DtStatic
    {
        public static bool IsOnlyAChild(this IDisplayItem _displayItem)
        {
            return _displayItem.Level == Level.Child;
        }

        public static bool IsOnlyAParent(this IDisplayItem _displayItem)
        {
            return _displayItem.Level == Level.Parent;
        }

        public static bool IsAParent(this IDisplayItem _displayItem)
        {
            // True for Parent and for ParentChild, and false for Child and Ungrouped.
            if (IsOnlyAParent(_displayItem))
                return true;

            return IsAParentChild(_displayItem);
        }

        public static bool IsGrandParentless(this IDisplayItem item)
        {
            // An item with no parent, or one whose parent has no parent, counts as
            // grandparentless.
            if (item.Parent == null)
                return true;

            return item.Parent.Parent == null;
        }

        public static bool IsAChild(this IDisplayItem _displayItem)
        {
            if (IsOnlyAChild(_displayItem))
                return true;

            return IsAParentChild(_displayItem);
        }

        public static bool IsTopLevelItem(this IDisplayItem _displayItem)
        {
            // ParentChild and Child items are never top level, because both sit under another
            // item.
            return _displayItem.IsUngrouped() || _displayItem.IsOnlyAParent();
        }

        public static bool IsUngrouped(this IDisplayItem _displayItem)
        {
            return _displayItem.Level == Level.Ungrouped;
        }

        public static bool IsAParentChild(this IDisplayItem _displayItem)
        {
            return _displayItem.Level == Level.ParentChild;
        }
    }
}
