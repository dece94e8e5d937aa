/*
 * Holds every collaborator an input-item import needs, all received once through the constructor,
 * and assembles a new InputItemsImportService from them on each Create call. Most dependencies are
 * passed on as injected, so every service shares the same instances. Three are obtained at each
 * creation: the row and cell splitters are read from the CSV table splitter, and the item importer
 * comes from a fresh call to its factory.
 */
#region Using Directives

using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Library;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class InputItemsImportCsvFactory : IInputItemsImportCsvFactory
    {
        #region fields
        private readonly IIdentifyJobInputItemFromUniqueIdentifier _identifyJobInputItemFromUniqueIdentifier;
        private readonly ITableSplitterCsv _tableSplitter;
        private readonly IInputItemImportCsvFactory _inputItemCsvFactory;
        private readonly IRowComparisonCsv _rowComparison;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        /// <summary>
        /// This is a general ICellSplitter, not the ICellSplitterCsv type that
        /// CellSplitterCsvFactory produces.
        /// </summary>
        private readonly ICellSplitter _cellSplitter;
        private readonly IImportColumns _importColumns;
        private readonly ILibraryItems _libraryItems;
        private readonly IMissingLibraryItemMassChangerViewDialogFactory _missingLibraryItemMassChangerViewDialogFactory;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISettingsCsv _settingsCsv;
        #endregion
        #region constructors
        public InputItemsImportCsvFactory(IIdentifyJobInputItemFromUniqueIdentifier identifyJobInputItemFromUniqueIdentifier, ITableSplitterCsv tableSplitter, IInputItemImportCsvFactory inputItemCsvFactory, ISettingsCsv settingsCsv, IRowComparisonCsv rowComparisonCsv, IAvailableInputItemPlugins availableInputItemPlugins, ICellSplitter cellSplitter, IImportColumns importColumns, ILibraryItems libraryItems, IMissingLibraryItemMassChangerViewDialogFactory missingLibraryItemMassChangerViewDialogFactory, INotificationDialog notificationDialog)
        {
            _identifyJobInputItemFromUniqueIdentifier = identifyJobInputItemFromUniqueIdentifier;
            _tableSplitter = tableSplitter;
            _inputItemCsvFactory = inputItemCsvFactory;
            _settingsCsv = settingsCsv;
            _rowComparison = rowComparisonCsv;
            _availableInputItemPlugins = availableInputItemPlugins;
            _cellSplitter = cellSplitter;
            _importColumns = importColumns;
            _libraryItems = libraryItems;
            _missingLibraryItemMassChangerViewDialogFactory = missingLibraryItemMassChangerViewDialogFactory;
            _notificationDialog = notificationDialog;
        }
        #endregion
        #region public methods

        public IInputItemsImportService Create()
        {
            // The arguments are positional and follow the service constructor's order, which
            // differs from this factory's: row comparison, row splitter, item importer, settings,
            // plugins, cell splitter, identifier lookup, import columns, library items,
            // mass-changer dialog factory, notification dialog. Keep this order when adding a
            // dependency.
            return new InputItemsImportService(_rowComparison, _tableSplitter.RowSplitter, _inputItemCsvFactory.Create(), _settingsCsv, _availableInputItemPlugins, _tableSplitter.CellSplitter, _identifyJobInputItemFromUniqueIdentifier, _importColumns, _libraryItems, _missingLibraryItemMassChangerViewDialogFactory, _notificationDialog);
        }
        #endregion

        
    }
}
