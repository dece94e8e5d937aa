/*
 * Serializes the CSV import and export settings into a list of XElements. First comes one element
 * for each scalar setting, then a single ImportColumns element that holds one child for each
 * configured import column. Values are read from the ISettingsCsv passed to the constructor only
 * when CreateElements runs, and each call returns a newly built list.
 */
namespace LorlaLia.Settings.Xml
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;

    #endregion

    public class SettingsCsvToXElement : ISettingsCsvToXElement, ISettingsWrapperToXElement
    {
        #region Fields

        /// <summary>
        /// Source of both the scalar settings and the ImportColumns sequence; it is not checked for
        /// null here.
        /// </summary>
        private readonly ISettingsCsv _settingsCsv;

        #endregion

        #region Constructors and Destructors
        public SettingsCsvToXElement(ISettingsCsv settingsCsv)
        {
            _settingsCsv = settingsCsv;
        }

        #endregion
        #region Implemented Interfaces
        #region ISettingsCsvToXElement

        public IEnumerable<XElement> CreateElements()
        {
            // Scalar settings come first, in initializer order. A null value becomes an empty
            // element because LINQ to XML ignores null content.
            var list = new List<XElement>
                           {
                               new XElement("Path", _settingsCsv.Path),
                                   new XElement("QuoteChar", _settingsCsv.QuoteChar),
                                new XElement("DelimiterChar", _settingsCsv.DelimiterChar),
                                    new XElement("IncludeHeader", _settingsCsv.IncludeHeader),
                                   new XElement("ExportIncludeQuoteFields", _settingsCsv.ExportIncludeQuoteFields), 
                                   new XElement("UseDelimeterOther", _settingsCsv.UseDelimeterOther),
                                   new XElement("UseRegionalDelimeter", _settingsCsv.UseRegionalDelimeter), 
                                   new XElement("UseDelimeterComma", _settingsCsv.UseDelimeterComma),
                                   new XElement("UseDelimeterSemicolon", _settingsCsv.UseDelimeterSemicolon),
                                   new XElement("UseDelimeterSpace", _settingsCsv.UseDelimeterSpace),
                                   new XElement("UseDelimeterTab", _settingsCsv.UseDelimeterTab),
                                new XElement("TreatDelimeterConsecutiveAsOne", _settingsCsv.TreatDelimeterConsecutiveAsOne),
                                new XElement("ExportDelimeterChar", _settingsCsv.ExportDelimeterChar),
                                new XElement("CsvImportCsvImportExcludeFirstRow", _settingsCsv.CsvImportCsvImportExcludeFirstRow),
                            };
            // The wrapper is created even when ImportColumns yields nothing, so an empty sequence
            // is written as <ImportColumns />. A null ImportColumns makes the foreach below throw.
            var importColumnsElement = new XElement("ImportColumns");
            foreach (var column in _settingsCsv.ImportColumns)
            {
                // Each column becomes a nested ImportColumn with three children. ImportColumnType
                // is cast to Int32, so it is stored as a number: a value of 3 becomes
                // <ImportColumnType>3</ImportColumnType>.
                var element = new XElement("ImportColumn", 
                                                    new XElement("CsvColumnIndex", column.CsvColumnIndex),
                                                    new XElement("LastSelectedIndex", column.LastSelectedIndex),
                                                    new XElement("ImportColumnType", (Int32)column.ImportColumnType));
                importColumnsElement.Add(element);
            }

            // This is added after the scalar elements, so ImportColumns is always the last item
            // returned.
            list.Add(importColumnsElement);
            return list;
        }

        #endregion

        #endregion
    }
}
