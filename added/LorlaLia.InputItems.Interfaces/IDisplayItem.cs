using System.Collections.Generic;
using System.Windows.Media;

namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// An entry of the job's item tree: a piece, or a group that holds other entries.
    /// </summary>
    public interface IDisplayItem
    {
        string UID { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        int Quantity { get; set; }
        string ImportID { get; set; }
        string ImportParentID { get; set; }
        string RootParentUID { get; set; }
        string InputItemTypeIdentifier { get; }
        Level Level { get; }
        IDisplayItem Parent { get; }
        bool IsValid { get; }
        ImageSource IconSource { get; }
        void SetParent(IDisplayItem parent);
        IDisplayItem Copy();
        string CreateClipboardText(int importId, int importParentId);
        IEnumerable<IEnumerable<object>> CreateExportItems(int importId, int importParentId);
        void Refresh();
        void Validate();
    }
}
