/*
 * Declares one method that builds a string from a group input item and two integer IDs.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Group
{
    public interface IGroupItemClipboardText
    {
        string Create(IGroupInputItem inputGroupInputItem, int importId, int importParentId);
    }
}
