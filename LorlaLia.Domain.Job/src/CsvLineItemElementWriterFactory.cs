using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    /// <summary>
    /// Hands CsvQuotedLineWriter a quoted element writer over the current CSV settings.
    /// </summary>
    public class CsvLineItemElementWriterFactory
    {
        private readonly ISettingsCsv _csvSettings;

        public CsvLineItemElementWriterFactory(ISettingsCsv csvSettings)
        {
            _csvSettings = csvSettings;
        }

        public ICsvLineItemElementWriter Create()
        {
            return new CsvQuotedLineItemElementWriter(_csvSettings);
        }
    }
}
