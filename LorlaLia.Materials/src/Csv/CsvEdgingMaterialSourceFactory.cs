using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Builds an edging material source for one CSV file, read with the current CSV settings.
    /// </summary>
    public class CsvEdgingMaterialSourceFactory
    {
        private readonly IColumnsRepository _edgingColumns;
        private readonly IMaterialFactory<IEdgingMaterial> _edgingMaterialFactory;
        private readonly IDataSourceCsvFactory _dataSourceCsvFactory;
        private readonly ICsvDataLoader _csvDataPreviewer;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ISettingsCsv _settingsCsv;

        public CsvEdgingMaterialSourceFactory(IColumnsRepository edgingColumns, IMaterialFactory<IEdgingMaterial> edgingMaterialFactory,
            IDataSourceCsvFactory dataSourceCsvFactory, ICsvDataLoader csvDataPreviewer, IConvertTextToMeasurement convertTextToMeasurement,
            ISettingsLocalization settingsLocalization, ISettingsCsv settingsCsv)
        {
            _edgingColumns = edgingColumns;
            _edgingMaterialFactory = edgingMaterialFactory;
            _dataSourceCsvFactory = dataSourceCsvFactory;
            _csvDataPreviewer = csvDataPreviewer;
            _convertTextToMeasurement = convertTextToMeasurement;
            _settingsLocalization = settingsLocalization;
            _settingsCsv = settingsCsv;
        }

        public CsvEdgingMaterialsSource Create(string path)
        {
            return new CsvEdgingMaterialsSource(_edgingColumns, _convertTextToMeasurement, _edgingMaterialFactory, _csvDataPreviewer,
                _dataSourceCsvFactory.Create(path, _settingsCsv), _settingsLocalization);
        }
    }
}
