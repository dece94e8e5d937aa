/*
 * Implementations read an import data source and return the resulting input item data.
 */
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Interfaces.Clipboard
{
    public interface IInputItemsImport
    {
        IInputItemData Execute(IDataSourceImportInputItems dataSource);
    }
}
