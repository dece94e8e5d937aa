/*
 * Turns the batch-print settings object into a flat list of XElements, one per setting, each
 * holding the current value of one property. The settings object is passed in once through the
 * constructor and read only when CreateElements runs, so the XML shows the values at that moment,
 * not at construction. Each call builds a new list and new elements, so callers can attach them to
 * a parent without changing earlier results.
 */
namespace LorlaLia.Settings.Xml
{
    #region Using

    using System.Collections.Generic;
    using System.Xml.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;

    #endregion

    public class SettingsBatchPrintToXElement : ISettingsBatchPrintToXElement
    {
        #region Fields

        /// <summary>
        /// Source of every value written; it is stored with no null check, so a null here fails
        /// only later, when CreateElements reads from it.
        /// </summary>
        private readonly ISettingsBatchPrint _settingsMiscWrapper;

        #endregion

        #region Constructors and Destructors

        public SettingsBatchPrintToXElement(ISettingsBatchPrint settingsMiscWrapper)
        {
            _settingsMiscWrapper = settingsMiscWrapper;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the elements in the fixed order of the initializer below. The strings are the
        /// keys written to XML, so renaming one changes the stored format without a compile error.
        /// Most names equal the property they read, but BatchPrintJobLayoutNoGrouping reads
        /// BatchPrintJobLayoutNoOccuranceGrouping, and
        /// BatchPrintPieceLabelsPerSheetVisualEdgingA4_2_1 reads
        /// BatchPrintPieceLabelsPerSheetVisualEdgingA421.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // A property value of null gives an empty element such as <BatchPrintJobQuote />,
            // because LINQ to XML ignores null content. Non-string values are turned into text
            // with XML formatting, not with the current culture.
            var list = new List<XElement>
                           {
                               new XElement("BatchPrintCurrentLayout", _settingsMiscWrapper.BatchPrintCurrentLayout),
                                   new XElement("BatchPrintJobLayoutWithNames", _settingsMiscWrapper.BatchPrintJobLayoutWithNames),
                                   new XElement("BatchPrintJobLayout", _settingsMiscWrapper.BatchPrintJobLayout),
                                new XElement("BatchPrintProJobLayout", _settingsMiscWrapper.BatchPrintProJobLayout),
                                   new XElement("BatchPrintJobLayoutNoGrouping", _settingsMiscWrapper.BatchPrintJobLayoutNoOccuranceGrouping),
                                   new XElement("BatchPrintJobLayout2", _settingsMiscWrapper.BatchPrintJobLayout2),
                                   new XElement("BatchPrintSimpleLayout", _settingsMiscWrapper.BatchPrintSimpleLayout),
                                   new XElement("BatchPrintInputItemList", _settingsMiscWrapper.BatchPrintInputItemList),
                                   new XElement("BatchPrintHardwareItemList", _settingsMiscWrapper.BatchPrintHardwareItemList),
                                   new XElement("BatchPrintEdgingItemList", _settingsMiscWrapper.BatchPrintEdgingItemList),
                                   new XElement("BatchPrintCuttingList", _settingsMiscWrapper.BatchPrintCuttingList),
                                new XElement("BatchPrintProCuttingList", _settingsMiscWrapper.BatchPrintProCuttingList),
                                   new XElement("BatchPrintJobInvoice", _settingsMiscWrapper.BatchPrintJobInvoice),
                                   new XElement("BatchPrintJobQuote", _settingsMiscWrapper.BatchPrintJobQuote),
                                    new XElement("BatchPrintJobSummary", _settingsMiscWrapper.BatchPrintJobSummary),
                                   new XElement("BatchPrintPieceLabelsPerSheet", _settingsMiscWrapper.BatchPrintPieceLabelsPerSheet),
                                new XElement("BatchPrintPieceLabelsPerSheetVisualEdgingA4", _settingsMiscWrapper.BatchPrintPieceLabelsPerSheetVisualEdgingA4),
                                new XElement("BatchPrintPieceLabelsPerSheetVisualEdgingA4_2_1", _settingsMiscWrapper.BatchPrintPieceLabelsPerSheetVisualEdgingA421),
                                new XElement("BatchPrintPieceLabelsPerSheetSimplified", _settingsMiscWrapper.BatchPrintPieceLabelsPerSheetSimplified),
                                new XElement("BatchPrintPieceLabelsPerSheetLayout2", _settingsMiscWrapper.BatchPrintPieceLabelsPerSheetLayout2),
                                   new XElement("BatchPrintPieceLabelsPerSheetVisualEdging", _settingsMiscWrapper.BatchPrintPieceLabelsPerSheetVisualEdging),
                                };

            return list;
        }

        #endregion
    }
}
