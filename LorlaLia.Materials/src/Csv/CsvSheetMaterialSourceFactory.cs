/*
 * Builds a CsvSheetMaterialsSource for a file path, giving each one the same injected column
 * repository, measurement converter, sheet material factory, loader and localization settings.
 * Only the data source is made per call, from the path and the shared CSV settings, so one factory
 * instance can serve many files.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Csv
{
    public class CsvSheetMaterialSourceFactory
    {
        private readonly IColumnsRepository _materialColumns;
        private readonly IMaterialFactory<ISheetMaterial> _sheetMaterialFactory;
        private readonly IDataSourceCsvFactory _dataSourceCsvFactory;
        private readonly ICsvDataLoader _csvDataPreviewer;
        /// <summary>
        /// These settings are passed to the data-source factory on each Create call, not to the
        /// materials source.
        /// </summary>
        private readonly ISettingsCsv _settingsCsv;
        private readonly IConvertTextToMeasurement _textToMeasurementConverter;
        private readonly ISettingsLocalization _settingsLocalization;

        public CsvSheetMaterialSourceFactory(IColumnsRepository materialColumns, IMaterialFactory<ISheetMaterial> sheetMaterialFactory, 
            IDataSourceCsvFactory dataSourceCsvFactory, ICsvDataLoader csvDataPreviewer, IConvertTextToMeasurement textToMeasurement, ISettingsLocalization settingsLocalization, ISettingsCsv settingsCsv)
        {
            _textToMeasurementConverter = textToMeasurement;
            _settingsLocalization = settingsLocalization;
            _csvDataPreviewer = csvDataPreviewer;
            _dataSourceCsvFactory = dataSourceCsvFactory;
            _sheetMaterialFactory = sheetMaterialFactory;
            _materialColumns = materialColumns;
            _settingsCsv = settingsCsv;
        }

        public CsvSheetMaterialsSource Create(string path)
        {
            // Each call builds a new data source and a new materials source, and nothing is
            // cached, so repeated calls with one path return separate objects.
            return new CsvSheetMaterialsSource(_materialColumns, _textToMeasurementConverter, _sheetMaterialFactory,
                    _csvDataPreviewer,
                    _dataSourceCsvFactory.Create(path, _settingsCsv), _settingsLocalization
                );
        }
    }
}
