using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Writes hardware materials as delimited text in the columns the hardware CSV source reads,
    /// with the delimiter and quoting of the CSV export settings.
    /// </summary>
    public class CsvHardwareMaterialWriter : IHardwareTypeWriter
    {
        private readonly ITextFileWriter _textFileWriter;
        private readonly ISettingsCsv _settingsCsv;

        public CsvHardwareMaterialWriter(ITextFileWriter textFileWriter, ISettingsCsv settingsCsv)
        {
            _textFileWriter = textFileWriter;
            _settingsCsv = settingsCsv;
        }

        public void WriteHardware(string path, IEnumerable<IHardwareMaterial> hardwareTypes)
        {
            var delimiter = _settingsCsv.ExportDelimeterChar;
            var quote = _settingsCsv.ExportIncludeQuoteFields ? _settingsCsv.QuoteChar : string.Empty;
            var text = new StringBuilder();

            text.AppendLine(Resources.CSVExportText + delimiter);
            text.AppendLine(Row(quote, delimiter, Resources.Name, Resources.ShortName, Resources.ImportCode, Resources.SupplierWebsite,
                Resources.Price, Resources.Cost, Resources.TaxApply1, Resources.TaxApply2));
            foreach (var material in hardwareTypes)
            {
                text.AppendLine(Row(quote, delimiter, material.Name, material.ShortName, material.ImportCode, material.SupplierWebsite,
                    material.Price, material.Cost, material.Tax1Apply, material.Tax2Apply));
            }

            _textFileWriter.Write(path, text.ToString());
        }

        private static string Row(string quote, string delimiter, params object[] cells)
        {
            return string.Join(delimiter, cells.Select(cell => quote + cell + quote));
        }
    }
}
