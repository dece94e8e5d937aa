/*
 * Creates the unrecognised-column dialog and attaches a new view model built from the missing and
 * unrecognised column names and the repository. It shows the dialog with ShowDialogModal and
 * returns that view model so the caller can read its state afterwards.
 */
using System.Collections.Generic;
using LorlaLia.Csv.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Csv
{
    public class UnrecognisedCsvColumnSelectorDialogFactory : IUnrecognisedCSVColumnSelectorDialogFactory
    {
        public IUnrecognisedCsvColumnSelectorViewModel Create(IEnumerable<string> missingColumns, IEnumerable<string> unrecognisedColumns, IColumnsRepository columnsRepository)
        {
            var unrecognisedCsvColumnDialog = new UnrecognisedCSVColumnSelectorView();
            var viewModel = new UnrecognisedCsvColumnSelectorViewModel(missingColumns, unrecognisedColumns, columnsRepository);
            unrecognisedCsvColumnDialog.DataContext = viewModel;
            unrecognisedCsvColumnDialog.ShowDialogModal();
            return viewModel;
        }
    }
}
