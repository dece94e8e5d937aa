/*
 * Asks the user where to save a CSV file and hands the chosen path to a callback. Building the
 * dialog is delegated to the injected file-type save factory with the CSV extension and label, and
 * SaveCsv shows it and calls the callback only on OK.
 */
namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class CsvSaveDialogFactory : ICsvSaveDialogFactory
    {
        private readonly ISpecificFileTypeSaveFileDialogFactory specificFileTypeSaveFileDialogFactory;

        public CsvSaveDialogFactory(ISpecificFileTypeSaveFileDialogFactory specificFileTypeSaveFileDialogFactory)
        {
            this.specificFileTypeSaveFileDialogFactory = specificFileTypeSaveFileDialogFactory;
        }

        public ISaveFileDialog CreateDialog(string initialDirectory, string fileName)
        {
            return specificFileTypeSaveFileDialogFactory.CreateDialog(initialDirectory, fileName, "Csv", Resources.CSVFile);
        }

        public void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction)
        {
            var dialog = CreateDialog(initialDirectory, fileName);
            var result = dialog.ShowDialog();
            // Any result other than OK, such as cancel, ends here without calling saveAction.
            if (result != LorlaLiaDialogResult.OK)
                return;
            saveAction(dialog.FileName);
        }
    }
}
