/*
 * Export action offered in the picker, titled from the localized ExportToCSV text.
 */
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Export
{
    public class InputItemsIExportCsvAction : IInputItemsExportAction
    {
        private readonly LorlaLia.Interfaces.InputItems.IExportInputitemsCsvSettingsDialog _exportInputItemsCsvDialog;

        public InputItemsIExportCsvAction(LorlaLia.Interfaces.InputItems.IExportInputitemsCsvSettingsDialog exportInputItemsCsvDialog)
        {
            _exportInputItemsCsvDialog = exportInputItemsCsvDialog;
        }

        public string Name
        {
            get { return Resources.ExportToCSV; }
        }

        /// <summary>
        /// Runs no export here; it only opens the CSV export settings dialog, a separate interface
        /// from the save-file dialog.
        /// </summary>
        public void Execute()
        {
            _exportInputItemsCsvDialog.ShowDialog();
        }
    }
}
