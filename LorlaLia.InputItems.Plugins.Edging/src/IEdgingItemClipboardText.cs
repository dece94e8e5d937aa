/*
 * Contract for building clipboard text from an item and import ids.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    public interface IEdgingItemClipboardText
    {
        string Create(EdgingInputItem inputItem,int importId,int importParentId);
    }
}
