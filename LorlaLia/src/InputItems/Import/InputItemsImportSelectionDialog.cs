/*
 * Opens the import picker as a modal window, wired to the one import action it was given.
 */
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Interfaces;

namespace LorlaLia.InputItems.Import
{
    public class InputItemsImportSelectionDialog
    {
        private readonly IInputItemsImportAction _inputitemsImportCsvAction;

        public InputItemsImportSelectionDialog(IInputItemsImportAction inputitemsImportCsvAction)
        {
            _inputitemsImportCsvAction = inputitemsImportCsvAction;
        }

        public void Show()
        {
            // A new view and view model are built on each call, so no selection or state carries
            // over between showings.
            var view = new ImportInputItemsSourceView();
            var viewModel = new ImportInputItemsSourceViewModel(_inputitemsImportCsvAction);

            view.DataContext = viewModel;

            view.ShowDialogModal();
        }
    }
}
