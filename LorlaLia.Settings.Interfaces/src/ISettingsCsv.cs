/*
 * Holds CSV import and export options: which kinds of delimiter are enabled, the quote and
 * delimiter characters held as strings, header and first-row handling, the last file path, and the
 * import column mapping.
 */
using System.Collections.Generic;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCsv
    {
        bool UseDelimeterTab { get; set; }
        bool UseDelimeterSemicolon { get; set; }
        bool UseDelimeterComma { get; set; }
        bool UseDelimeterSpace { get; set; }
        bool UseDelimeterOther { get; set; }
        bool UseRegionalDelimeter { get; set; }
        bool TreatDelimeterConsecutiveAsOne { get; set; }
        string Path { get; set; }
        bool IncludeHeader { get; set; }
        bool ExportIncludeQuoteFields { get; set; }
        bool CsvImportCsvImportExcludeFirstRow { get; set; }
        string QuoteChar { get; set; }
        string DelimiterChar { get; set; }
        string ExportDelimeterChar { get; set; }
        /// <summary>
        /// Read-only, unlike the delimiter flags and characters it sits beside.
        /// </summary>
        IEnumerable<string> CellSeparators { get; }

        /// <summary>
        /// Takes a single string that combines file and path for the last piece import or export.
        /// </summary>
        void UpdateLastPieceImportExportDetails(string fileWithPath);
        IImportColumns ImportColumns { get; set; }
    }
}
