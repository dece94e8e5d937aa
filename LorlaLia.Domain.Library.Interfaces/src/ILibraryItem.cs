/*
 * Describes one library entry: a UID string, the display item it wraps, an optional add-item
 * prompt with a matching flag, an icon and a shortcut key.
 */
using LorlaLia.InputItems.Interfaces;
using System.Windows.Media;

namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryItem
    {
        string UID { get; set; }
        IDisplayItem DisplayItem { get; set; }
        IAddItemPrompt AddItemPrompt { get; set; }
        bool IsAddItemPrompt { get; set; }
        void SetAddItemPrompt(IAddItemPrompt addItemPrompt);
        ImageSource IconSource { get; }
        char ShortCutKey { get; set; }
    }
}
