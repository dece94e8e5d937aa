/*
 * Writes summarized result items as CSV text: an optional line of column titles, then one line per
 * item with its name, import code, quantity, units, price per unit and line amount excluding tax.
 * The whole text is built first and written in one call.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Invoice.Export
{
    public class CsvOptimizeResultsSummaryItemWriter
    {
        private readonly bool _includeHeader;
        private readonly bool _quoteFields;
        private readonly char _quote;
        private readonly char _delimiter;
        private readonly ITextFileWriter _textFileWriter;

        public CsvOptimizeResultsSummaryItemWriter(bool includeHeader, bool quoteFields, char quote, char delimiter,
            ITextFileWriter textFileWriter, ISettingsCsv settingsCsv, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _includeHeader = includeHeader;
            _quoteFields = quoteFields;
            _quote = quote;
            _delimiter = delimiter;
            _textFileWriter = textFileWriter;
        }

        public void WriteResults(string path, IEnumerable<IResultsSummaryItem> items)
        {
            var csv = new StringBuilder();
            if (_includeHeader)
                csv.AppendLine(Line(Resources.Name, Resources.ImportCode, Resources.Quantity, Resources.Units,
                    Resources.PricePerUnit, Resources.Amount));

            foreach (var item in items)
                csv.AppendLine(Line(item.Name, item.ImportCode, Number(item.NumberUnits), item.UnitDescriptions,
                    Number(item.PricePerUnit), Number(item.LinePriceExclTax)));

            _textFileWriter.Write(path, csv.ToString());
        }

        private string Line(params string[] fields)
        {
            return string.Join(_delimiter.ToString(), fields.Select(Field));
        }

        private string Field(string value)
        {
            if (!_quoteFields)
                return value;

            var quote = _quote.ToString();
            return quote + (value ?? string.Empty).Replace(quote, quote + quote) + quote;
        }

        private static string Number(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
