/*
 * Splits the text of a CSV file into its rows. The first row is the header; it is left out of the
 * rows when the import settings say so. Blank lines are dropped and the delimiters of the rows are
 * normalized as the settings ask.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.ImportExport.Csv
{
    public class RowSplitterCsv : IRowSplitterCsv
    {
        private readonly ISettingsCsv _settingsCsv;
        private readonly IDelimeterNormalizerCsv _delimeterNormalizerCsv;

        public RowSplitterCsv(ISettingsCsv settingsCsv, IDelimeterNormalizerCsv delimeterNormalizerCsv)
        {
            _settingsCsv = settingsCsv;
            _delimeterNormalizerCsv = delimeterNormalizerCsv;
        }

        public IList<string> Split(string data)
        {
            var rows = Lines(data).Skip(_settingsCsv.CsvImportCsvImportExcludeFirstRow ? 1 : 0).ToList();
            return _delimeterNormalizerCsv.NormalizeRows(rows);
        }

        public string GetHeaderRow(string data)
        {
            return Lines(data).FirstOrDefault() ?? string.Empty;
        }

        private static IEnumerable<string> Lines(string data)
        {
            return data.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None).Where(line => line.Trim().Length > 0);
        }
    }
}
