/*
 * Builds the export settings window, gives it a new view model over the shared settings object,
 * shows it modally and hands that view model back to the caller.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    public class CsvExportSettingsSelectorViewFactory
    {
        private readonly ISettingsCsv _csvSettings;

        public CsvExportSettingsSelectorViewFactory(ISettingsCsv csvSettings)
        {
            _csvSettings = csvSettings;
        }

        public CsvExportSettingsSelectorViewModel ShowDialog()
        {
            var selectorView = new CsvExportSettingsSelectorView();

            var viewModel = new CsvExportSettingsSelectorViewModel(_csvSettings);

            selectorView.DataContext = viewModel;

            // The result is not examined, so the view model is returned however the window closes.
            var dialogResult = selectorView.ShowDialogModal();
            return viewModel;
        }
    }
}
