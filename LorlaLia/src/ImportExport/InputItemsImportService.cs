/*
 * Turns imported rows into input items. Rows that hold nothing but separators are skipped. Each
 * other row is split into cells and read by the plug-in its type column names; a row that names a
 * library item becomes a copy of that item. Library item names the library lacks are shown to the
 * user, who picks a library item for each or cancels the whole import.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Library;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.ImportExport
{
    public class InputItemsImportService : IInputItemsImportService
    {
        private readonly IRowComparison _rowComparison;
        private readonly IRowSplitter _rowSplitter;
        private readonly IInputItemImportService _inputItemImportService;
        private readonly ISettingsCsv _settingsCsv;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        private readonly ICellSplitter _cellSplitter;
        private readonly IIdentifyJobInputItemFromUniqueIdentifier _identifyJobInputItemFromUniqueIdentifier;
        private readonly IImportColumns _importColumns;
        private readonly ILibraryItems _libraryItems;
        private readonly IMissingLibraryItemMassChangerViewDialogFactory _missingLibraryItemMassChangerViewDialogFactory;

        public InputItemsImportService(IRowComparison rowComparison, IRowSplitter rowSplitter, IInputItemImportService inputItemImportService,
                                       ISettingsCsv settingsCsv, IAvailableInputItemPlugins availableInputItemPlugins, ICellSplitter cellSplitter,
                                       IIdentifyJobInputItemFromUniqueIdentifier identifyJobInputItemFromUniqueIdentifier, IImportColumns importColumns,
                                       ILibraryItems libraryItems, IMissingLibraryItemMassChangerViewDialogFactory missingLibraryItemMassChangerViewDialogFactory,
                                       INotificationDialog notificationDialog)
        {
            _rowComparison = rowComparison;
            _rowSplitter = rowSplitter;
            _inputItemImportService = inputItemImportService;
            _settingsCsv = settingsCsv;
            _availableInputItemPlugins = availableInputItemPlugins;
            _cellSplitter = cellSplitter;
            _identifyJobInputItemFromUniqueIdentifier = identifyJobInputItemFromUniqueIdentifier;
            _importColumns = importColumns;
            _libraryItems = libraryItems;
            _missingLibraryItemMassChangerViewDialogFactory = missingLibraryItemMassChangerViewDialogFactory;
        }

        public void AddItemsFromData(IDataSourceImportInputItems dataSource, IInputItemData result)
        {
            AddItemsFromRows(_rowSplitter.Split(dataSource.GetData()), result);
        }

        public void AddItemsFromRows(IEnumerable<string> rows, IInputItemData result)
        {
            var importItems = rows.Where(row => _rowComparison.IsDataRow(row, _settingsCsv.CellSeparators))
                                  .Select(CreateImportItem).ToList();
            if (!MatchLibraryItems(importItems))
                return;
            foreach (var importItem in importItems)
                _inputItemImportService.AddItem(PluginFor(importItem), importItem, result);
        }

        private ImportItem CreateImportItem(string row, int index)
        {
            var cells = _cellSplitter.Split(row).ToList();
            return new ImportItem { Row = row, Index = index, Cells = cells, LibraryItemName = Cell(cells, ImportColumnType.LibraryItemName) };
        }

        /// <summary>
        /// False when the user cancelled the choice of library items for names the library lacks.
        /// </summary>
        private bool MatchLibraryItems(IEnumerable<ImportItem> importItems)
        {
            var namingLibraryItems = importItems.Where(i => !string.IsNullOrEmpty(i.LibraryItemName)).ToList();
            foreach (var importItem in namingLibraryItems)
                importItem.MatchingLibraryItem = _libraryItems.Select(l => l.DisplayItem).FirstOrDefault(d => d.Name == importItem.LibraryItemName);
            var missing = namingLibraryItems.Where(i => i.MatchingLibraryItem == null).ToList();
            return !missing.Any() || _missingLibraryItemMassChangerViewDialogFactory.Create(missing, _libraryItems).DialogResult;
        }

        private IJobInputItemDetails PluginFor(ImportItem importItem)
        {
            var typeColumn = _importColumns.GetIndexForColumnType(ImportColumnType.Type);
            var key = importItem.MatchingLibraryItem != null ? importItem.MatchingLibraryItem.InputItemTypeIdentifier
                    : typeColumn < 0 ? string.Empty
                    : _identifyJobInputItemFromUniqueIdentifier.Identify(importItem.Cells, typeColumn);
            return _availableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(key);
        }

        private string Cell(IList<string> cells, ImportColumnType column)
        {
            var index = _importColumns.GetIndexForColumnType(column);
            return index >= 0 && index < cells.Count ? cells[index] : string.Empty;
        }
    }
}
