/*
 * Imports from a data source and returns the input item data type declared in the Clipboard
 * namespace.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.Interfaces
{
    public interface IInputItemsImport
    {
        IInputItemData Import(IDataSourceImportInputItems dataSource);
    }
}
