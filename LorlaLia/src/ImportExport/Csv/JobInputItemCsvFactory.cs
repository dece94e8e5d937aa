/*
 * Makes the item of one CSV row through its plug-in: a copy of the library item the row names, or
 * else the item the plug-in reads from the row's cells.
 */
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.ImportExport;

namespace LorlaLia.ImportExport.Csv
{
    public class JobInputItemCsvFactory : IJobInputItemCsvFactory
    {
        public IDisplayItem Create(IJobInputItemDetails jobInputItemDetails, IImportItem importItem)
        {
            var row = (ImportItem)importItem;
            return row.MatchingLibraryItem != null
                       ? jobInputItemDetails.JobInputItemFactory.CreateNewItemOffExisting(row.MatchingLibraryItem)
                       : jobInputItemDetails.JobInputItemFactory.CreateFromCsvString(row.Cells);
        }
    }
}
