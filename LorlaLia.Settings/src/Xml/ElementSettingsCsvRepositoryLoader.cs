namespace LorlaLia.Settings.Xml
{
    using System;
    using System.Globalization;
    using System.Linq;

    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Settings.Interfaces;

    using global::System.Xml.Linq;

    using Resources = LorlaLia.Languages.Properties.Resources;

    /// <summary>
    /// The element settings CSV repository loader.
    /// </summary>
    public class ElementSettingsCsvRepositoryLoader : IElementSettingsCsvRepositoryLoader
    {
        /// <summary>
        /// The settings CSV.
        /// </summary>
        private readonly ISettingsCsv _settingsCsv;

        /// <summary>
        /// The lorlalia environment.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        /// <summary>
        /// The container element parser.
        /// </summary>
        private readonly IContainerElementParser _containerElementParser;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSettingsCsvRepositoryLoader"/> class.
        /// </summary>
        /// <param name="settingsCsv">
        /// The settings CSV.
        /// </param>
        /// <param name="lorlaLiaEnvironment">
        /// The lorlalia environment.
        /// </param>
        /// <param name="containerElementParser">
        /// The element parser.
        /// </param>
        public ElementSettingsCsvRepositoryLoader(
            ISettingsCsv settingsCsv,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IContainerElementParser containerElementParser)
        {
            _settingsCsv = settingsCsv;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _containerElementParser = containerElementParser;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="xmlItem">
        /// The xml item.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Null exception.
        /// </exception>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // The last import/export details fall back to the user's documents folder when no
            // value was saved.
            _settingsCsv.UpdateLastPieceImportExportDetails(_containerElementParser.GetValue(
                xmlItem, 
                "Path", 
                _lorlaLiaEnvironment.UserMyDocumentsPath));
            _settingsCsv.QuoteChar = _containerElementParser.GetValue(xmlItem, "QuoteChar", "\"");
            // With its element missing, the export delimiter becomes the culture's list separator
            // (for example a comma in en-US, a semicolon in many European cultures) while
            // DelimiterChar becomes empty.
            _settingsCsv.ExportDelimeterChar = _containerElementParser.GetValue(
                xmlItem, 
                "ExportDelimeterChar", 
                CultureInfo.CurrentCulture.TextInfo.ListSeparator);
            _settingsCsv.DelimiterChar = _containerElementParser.GetValue(xmlItem, "DelimiterChar", string.Empty);
            _settingsCsv.IncludeHeader = _containerElementParser.GetValue(xmlItem, "IncludeHeader", true);
            _settingsCsv.ExportIncludeQuoteFields = _containerElementParser.GetValue(
                xmlItem, 
                "ExportIncludeQuoteFields", 
                true);
            _settingsCsv.UseDelimeterOther = _containerElementParser.GetValue(xmlItem, "UseDelimeterOther", false);
            // Of the delimiter choices only the regional one defaults to true, so a file without
            // these flags uses the culture separator.
            _settingsCsv.UseRegionalDelimeter = _containerElementParser.GetValue(
                xmlItem, 
                "UseRegionalDelimeter", 
                true);
            _settingsCsv.UseDelimeterComma = _containerElementParser.GetValue(xmlItem, "UseDelimeterComma", false);
            _settingsCsv.UseDelimeterSemicolon = _containerElementParser.GetValue(
                xmlItem, 
                "UseDelimeterSemicolon", 
                false);
            _settingsCsv.UseDelimeterSpace = _containerElementParser.GetValue(xmlItem, "UseDelimeterSpace", false);
            _settingsCsv.UseDelimeterTab = _containerElementParser.GetValue(xmlItem, "UseDelimeterTab", false);
            _settingsCsv.TreatDelimeterConsecutiveAsOne = _containerElementParser.GetValue(
                xmlItem, 
                "TreatDelimeterConsecutiveAsOne", 
                false);

            _settingsCsv.CsvImportCsvImportExcludeFirstRow = _containerElementParser.GetValue(
                xmlItem, 
                "CsvImportCsvImportExcludeFirstRow", 
                true);

            // Column mappings are applied only when an ImportColumns element exists; otherwise the
            // existing mappings stay untouched.
            var importColumns = xmlItem.Descendants("ImportColumns");
            if (importColumns.Any())
            {
                // Only the ImportColumn entries directly below ImportColumns are mappings.
                foreach (var descendant in importColumns.Elements())
                {
                    // A missing type reads as 0 and is cast straight to ImportColumnType, so that
                    // entry updates the column whose type has value 0.
                    var importColumntype =
                        (ImportColumnType)_containerElementParser.GetValue(descendant, "ImportColumnType", 0);
                    var csvColumnIndex = _containerElementParser.GetValue(
                        descendant, 
                        "CsvColumnIndex", 
                        Resources.None);
                    // When no last selected index was saved, it takes the column index just read,
                    // so both match after loading an older file.
                    var csvColumnIndexLastSelected = _containerElementParser.GetValue(
                        descendant,
                        "LastSelectedIndex",
                        csvColumnIndex);
                    // First throws InvalidOperationException if no existing column has this type,
                    // so every saved type must already be present in ImportColumns; duplicate
                    // entries overwrite one column, last one wins.
                    var column =
                        _settingsCsv.ImportColumns.First(c => c.ImportColumnType == importColumntype);
                    column.CsvColumnIndex = csvColumnIndex;
                    column.LastSelectedIndex = csvColumnIndexLastSelected;
                }
            }
        }
    }
}
