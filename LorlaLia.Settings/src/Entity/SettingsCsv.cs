/*
 * Holds the CSV import and export options behind ISettingsCsv, with the column mapping supplied
 * through the constructor. The delimiter choices are separate flags that CellSeparators turns into
 * a list of separator strings. QuoteChar and ExportDelimeterChar are stored here but not read by
 * this class.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Settings.Interfaces;
using System.Globalization;

namespace LorlaLia.Settings.Entity
{
    public class SettingsCsv : ISettingsCsv
    {
        public SettingsCsv(IImportColumns importColumns)
        {
            ImportColumns = importColumns;
        }

        public bool UseDelimeterTab { get; set; }

        public bool UseDelimeterSemicolon { get; set; }

        public bool UseDelimeterComma { get; set; }

        public bool UseDelimeterSpace { get; set; }

        public bool UseDelimeterOther { get; set; }

        public bool UseRegionalDelimeter { get; set; }

        public string Path { get; set; }

        public bool IncludeHeader { get; set; }

        public bool ExportIncludeQuoteFields { get; set; }

        public IImportColumns ImportColumns { get; set; }

        public bool TreatDelimeterConsecutiveAsOne { get; set; }

        public string QuoteChar { get; set; }

        public string DelimiterChar { get; set; }

        public bool CsvImportCsvImportExcludeFirstRow { get; set; }

        public string ExportDelimeterChar { get; set; }

        /// <summary>
        /// Only Path is updated; every other option keeps its value.
        /// </summary>
        public void UpdateLastPieceImportExportDetails(string fileWithPath)
        {
            Path = fileWithPath;
        }

        /// <summary>
        /// Builds a new array on each read, in a fixed order: DelimiterChar, comma, semicolon,
        /// space, tab, then the current culture's list separator. The array is empty when no flag
        /// is set. Duplicates are kept, so comma plus regional under a culture whose list separator
        /// is "," yields two commas.
        /// </summary>
        public IEnumerable<string> CellSeparators
        {
            get
            {
                System.Collections.Generic.List<string> addResult = new System.Collections.Generic.List<string>();
                if (UseDelimeterOther) addResult.Add(DelimiterChar);
                if (UseDelimeterComma) addResult.Add(",");
                if (UseDelimeterSemicolon) addResult.Add(";");
                if (UseDelimeterSpace) addResult.Add(" ");
                if (UseDelimeterTab) addResult.Add("\t");
                if (UseRegionalDelimeter) addResult.Add(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                return addResult.ToArray();
            }
        }
    }
}
