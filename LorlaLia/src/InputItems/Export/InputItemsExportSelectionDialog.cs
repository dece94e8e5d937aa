/*
 * Opens the export picker as a modal window, wired to the one export action it was given.
 */
using LorlaLia.Interfaces;

namespace LorlaLia.InputItems.Export
{
    public class InputItemsExportSelectionDialog
    {
        private readonly IInputItemsExportAction _inputitemsExportCsvAction;

        public InputItemsExportSelectionDialog(IInputItemsExportAction inputitemsExportCsvAction)
        {
            _inputitemsExportCsvAction = inputitemsExportCsvAction;
        }

        /// <summary>
        /// Builds a fresh view and view model on each call and blocks until the window closes.
        /// </summary>
        public void Show()
        {
            var view = new ExportInputItemsSourceView();
            var viewModel = new ExportInputItemsSourceViewModel(_inputitemsExportCsvAction);

            view.DataContext = viewModel;

            view.ShowDialogModal();
        }
    }
}
