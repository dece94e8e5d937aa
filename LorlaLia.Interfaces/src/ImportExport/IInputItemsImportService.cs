/*
 * Fills a given input item data result either from an import data source or from a sequence of raw
 * row strings; both methods return nothing.
 */
using System.Collections.Generic;

using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.Interfaces.ImportExport
{
    public interface IInputItemsImportService
    {
        void AddItemsFromData(IDataSourceImportInputItems dataSource, IInputItemData result);

        void AddItemsFromRows(IEnumerable<string> rows, IInputItemData result);
    }
}
