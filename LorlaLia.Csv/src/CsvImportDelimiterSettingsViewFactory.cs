/*
 * Builds the import delimiter window, binds a fresh view model over the shared settings object,
 * shows the window modally and returns that view model.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    public class CsvImportDelimiterSettingsViewFactory
    {
        private readonly ISettingsCsv _csvSettings;

        public CsvImportDelimiterSettingsViewFactory(ISettingsCsv csvSettings)
        {
            _csvSettings = csvSettings;
        }

        public CsvImportDelimiterSettingsViewModel ShowDialog()
        {
            var csvImportSettingsView = new CsvImportDelimiterSettingsView();

            var viewModel = new CsvImportDelimiterSettingsViewModel(_csvSettings);

            csvImportSettingsView.DataContext = viewModel;

            // The dialog result is not checked. The view model is returned either way; its setters
            // have written every edit into the shared settings, and its Cancel has put them back.
            var dialogResult = csvImportSettingsView.ShowDialogModal();
            return viewModel;
        }
    }
}
