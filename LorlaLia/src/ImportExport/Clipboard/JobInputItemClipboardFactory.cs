/*
 * Makes the item of one pasted clipboard row through its plug-in, from the row's cells.
 */
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using IJobInputItemFactory = LorlaLia.Interfaces.ImportExport.IJobInputItemFactory;

namespace LorlaLia.ImportExport.Clipboard
{
    public class JobInputItemClipboardFactory : IJobInputItemFactory
    {
        public IDisplayItem Create(IJobInputItemDetails jobInputItemDetails, IImportItem importItem)
        {
            return jobInputItemDetails.JobInputItemFactory.CreateFromClipboardString(((ImportItem)importItem).Cells);
        }
    }
}
