/*
 * Import action offered in the picker, titled from the localized ImportFromCSV text.
 */
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Import;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Import
{
    public class InputItemsImportCsvAction : IInputItemsImportAction
    {
        private readonly IImportInputItemsCsvDialog _importInputItemsCsvDialog;

        public InputItemsImportCsvAction(IImportInputItemsCsvDialog importInputItemsCsvDialog)
        {
            _importInputItemsCsvDialog = importInputItemsCsvDialog;
        }

        public string Name
        {
            get { return Resources.ImportFromCSV; }
        }

        /// <summary>
        /// Shows the file-open dialog, then runs its result at once: the import for a chosen file,
        /// or nothing on cancel.
        /// </summary>
        public void Execute()
        {
            _importInputItemsCsvDialog.AskQuestion().Execute();
        }
    }
}
