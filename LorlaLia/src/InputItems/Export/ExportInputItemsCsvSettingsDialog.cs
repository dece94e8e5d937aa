/*
 * Shows the CSV export settings; when they are accepted, asks for the file and exports the input
 * items to it.
 */
using LorlaLia.Csv;
using LorlaLia.Interfaces.Import;
using LorlaLia.Interfaces.InputItems;

namespace LorlaLia.InputItems.Export
{
    public class ExportInputItemsCsvSettingsDialog : IExportInputitemsCsvSettingsDialog
    {
        private readonly CsvExportSettingsSelectorViewFactory _csvExportSettingsSelectorViewFactory;
        private readonly IExportInputItemsCsvDialog _exportInputItemsCsvDialog;

        public ExportInputItemsCsvSettingsDialog(CsvExportSettingsSelectorViewFactory csvExportSettingsSelectorViewFactory, IExportInputItemsCsvDialog exportInputItemsCsvDialog)
        {
            _csvExportSettingsSelectorViewFactory = csvExportSettingsSelectorViewFactory;
            _exportInputItemsCsvDialog = exportInputItemsCsvDialog;
        }

        public void ShowDialog()
        {
            if (_csvExportSettingsSelectorViewFactory.ShowDialog().DialogResult)
                _exportInputItemsCsvDialog.AskQuestion().Execute();
        }
    }
}
