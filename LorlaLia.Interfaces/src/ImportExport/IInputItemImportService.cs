using LorlaLia.Interfaces.Clipboard;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.ImportExport
{
    public interface IInputItemImportService
    {
        /// <summary>
        /// Converts one imported row into an item and adds it to the result; false when the row was skipped.
        /// </summary>
        bool AddItem(IJobInputItemDetails plugin,
                      IImportItem importItem,
                      IInputItemData result);
    }
}
