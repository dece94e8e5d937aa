/*
 * Builds a display item from job input item details and one import item.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.ImportExport
{
    public interface IJobInputItemFactory
    {
        IDisplayItem Create(IJobInputItemDetails jobInputItemDetails,
            IImportItem importItem);
    }
}
