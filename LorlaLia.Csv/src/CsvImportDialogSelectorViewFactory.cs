/*
 * Builds and shows the import preview dialog. Each call creates a new window and view model and
 * hands the view model the four services injected into the factory, so every dialog shares the
 * same loader, settings, and row and column factories.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    public class CsvImportDialogSelectorViewFactory
    {
        private readonly ICsvDataLoader _csvDataLoader;
        private readonly ISettingsCsv _csvSettings;
        private readonly ICsvRowFactory _csvRowFactory;
        private readonly ICsvColumnFactory _csvColumnFactory;

        public CsvImportDialogSelectorViewFactory(ICsvDataLoader csvDataPreviewer
                                                  , ISettingsCsv csvSettings
                                                  , ICsvRowFactory csvRowFactory
                                                  , ICsvColumnFactory csvColumnFactory)
        {
            _csvColumnFactory = csvColumnFactory;
            _csvRowFactory = csvRowFactory;
            _csvDataLoader = csvDataPreviewer;
            _csvSettings = csvSettings;
        }

        /// <summary>
        /// Blocks in ShowDialogModal until the window closes, then returns the view model so the
        /// caller can read what the user chose.
        /// </summary>
        public CsvImportDialogSelectorViewModel ShowDialog(IDataSourceImportInputItems dataSource)
        {
            var view = new CsvImportDialogSelectorView();
            var viewModel = new CsvImportDialogSelectorViewModel(dataSource, _csvDataLoader, _csvSettings, _csvRowFactory, _csvColumnFactory);

            view.DataContext = viewModel;
            view.ShowDialogModal();

            return viewModel;
        }
    }
}
