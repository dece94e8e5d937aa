/*
 * Runs a CSV import of input items. The import dialog is shown for the data source, and if the
 * user confirms, a newly created import service turns the rows the dialog returns into item data.
 * A cancelled dialog yields an empty item data object.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Csv;
using LorlaLia.Infrastructure.Interfaces;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class InputItemsCsvImport : IInputItemsCsvImport
    {
        #region fields
        private readonly IInputItemDataFactory _jobInputItemDataFactory;
        /// <summary>
        /// This field is not readonly because it is replaced on every confirmed import, so
        /// concurrent Execute calls on one instance would share it.
        /// </summary>
        private IInputItemsImportService _inputItemsService;
        private readonly IInputItemsImportCsvFactory _inputItemsImportFactory;
        private readonly CsvImportDialogSelectorViewFactory _csvImportDialogSelectorViewFactory;

        #endregion
        #region constructors
        public InputItemsCsvImport(IInputItemDataFactory inputItemDataFactory, IInputItemsImportCsvFactory inputItemsImportFactory, CsvImportDialogSelectorViewFactory csvImportDialogSelectorViewFactory)
        {
            _csvImportDialogSelectorViewFactory = csvImportDialogSelectorViewFactory;
            _inputItemsImportFactory = inputItemsImportFactory;
            _jobInputItemDataFactory = inputItemDataFactory;
        }
        #endregion

        #region public methods
        public IInputItemData Execute(IDataSourceImportInputItems dataSource)
        {
            var dialog = _csvImportDialogSelectorViewFactory.ShowDialog(dataSource);
            if (dialog.DialogResult)
                return GetJobDataSource(dialog.DataRows);
            // On cancel, InputItemData is built directly rather than through the factory, so its
            // type is fixed here.
            return new InputItemData();
        }

        private IInputItemData GetJobDataSource(IEnumerable<string> rows)
        {
            _inputItemsService = _inputItemsImportFactory.Create();
            var result = _jobInputItemDataFactory.Create();
            // When there are no rows, the factory's empty data object is returned without calling
            // the service.
            if (DataRowsAreEmpty(rows))
                return result;
            _inputItemsService.AddItemsFromRows(rows, result);
            return result;
        }

        private bool DataRowsAreEmpty(IEnumerable<string> rows)
        {
            return !rows.Any();
        }
        #endregion
    }
}
