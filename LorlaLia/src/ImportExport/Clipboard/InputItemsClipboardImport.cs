/*
 * Reads input items from pasted clipboard text. Each row that holds more than tabs is split into
 * cells; its first cell names the plug-in that reads it, and the item is placed at top level or
 * under its group by the import ids the copy gave it. Nothing pasted gives empty item data.
 */
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.ImportExport.Clipboard
{
    public class InputItemsClipboardImport : IInputItemsClipboardImport
    {
        private const int KeyColumn = 0;

        private readonly IInputItemDataFactory _inputItemDataFactory;
        private readonly ITableSplitterClipboard _tableSplitter;
        private readonly IIdentifyJobInputItemFromUniqueIdentifier _identifyJobInputItemFromUniqueIdentifier;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;

        public InputItemsClipboardImport(IInputItemDataFactory inputItemDataFactory, ITableSplitterClipboard tableSplitter,
                                         IIdentifyJobInputItemFromUniqueIdentifier identifyJobInputItemFromUniqueIdentifier, IAvailableInputItemPlugins availableInputItemPlugins)
        {
            _inputItemDataFactory = inputItemDataFactory;
            _tableSplitter = tableSplitter;
            _identifyJobInputItemFromUniqueIdentifier = identifyJobInputItemFromUniqueIdentifier;
            _availableInputItemPlugins = availableInputItemPlugins;
        }

        public IInputItemData Execute(IDataSourceImportInputItems dataSource)
        {
            var result = _inputItemDataFactory.Create();
            if (dataSource.IsEmpty())
                return result;
            var inputItemImportService = new InputItemImportService(new JobInputItemClipboardFactory());
            var rows = _tableSplitter.RowSplitter.Split(dataSource.GetData()).ToList();
            for (var index = 0; index < rows.Count; index++)
            {
                var cells = _tableSplitter.CellSplitter.Split(rows[index]).ToList();
                var plugin = _availableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(_identifyJobInputItemFromUniqueIdentifier.Identify(cells, KeyColumn));
                inputItemImportService.AddItem(plugin, new ImportItem { Row = rows[index], Index = index, Cells = cells }, result);
            }
            return result;
        }
    }
}
