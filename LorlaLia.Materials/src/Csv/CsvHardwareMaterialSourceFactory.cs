using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Builds a hardware material source for one CSV file, read with the current CSV settings.
    /// </summary>
    public class CsvHardwareMaterialSourceFactory
    {
        private readonly IColumnsRepository _hardwareColumns;
        private readonly IMaterialFactory<IHardwareMaterial> _hardwareMaterialFactory;
        private readonly IDataSourceCsvFactory _dataSourceCsvFactory;
        private readonly ICsvDataLoader _csvDataPreviewer;
        private readonly ISettingsCsv _settingsCsv;

        public CsvHardwareMaterialSourceFactory(IColumnsRepository hardwareColumns, IMaterialFactory<IHardwareMaterial> hardwareMaterialFactory,
            IDataSourceCsvFactory dataSourceCsvFactory, ICsvDataLoader csvDataPreviewer, ISettingsCsv settingsCsv)
        {
            _hardwareColumns = hardwareColumns;
            _hardwareMaterialFactory = hardwareMaterialFactory;
            _dataSourceCsvFactory = dataSourceCsvFactory;
            _csvDataPreviewer = csvDataPreviewer;
            _settingsCsv = settingsCsv;
        }

        public CsvHardwareMaterialsSource Create(string path)
        {
            return new CsvHardwareMaterialsSource(_hardwareColumns, _hardwareMaterialFactory, _csvDataPreviewer,
                _dataSourceCsvFactory.Create(path, _settingsCsv));
        }
    }
}
