/*
 * Reads the batch print options from an XML container into the injected batch print settings
 * object. The constructor keeps the settings object and a container element parser. Load then asks
 * the parser for the value of one named child element per option, passing 0 as the default, and
 * writes each result into the matching property. The settings object is shared state that Load
 * overwrites in place, and the options have no dependencies between them.
 */
namespace LorlaLia.Settings.Xml
{
    using System;

    using LorlaLia.Settings.Interfaces;

    using global::System.Xml.Linq;

    /// <summary>
    /// The element settings batch print repository loader.
    /// </summary>
    public class ElementSettingsBatchPrintRepositoryLoader : IElementSettingsBatchPrintRepositoryLoader
    {
        /// <summary>
        /// The settings batch print.
        /// </summary>
        private readonly ISettingsBatchPrint _settingsBatchPrint;

        /// <summary>
        /// The container element parser.
        /// </summary>
        private readonly IContainerElementParser _containerElementParser;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSettingsBatchPrintRepositoryLoader"/> class.
        /// </summary>
        /// <param name="settingsBatchPrint">
        /// The settings batch print.
        /// </param>
        /// <param name="containerElementParser">
        /// The container element parser.
        /// </param>
        public ElementSettingsBatchPrintRepositoryLoader(
            ISettingsBatchPrint settingsBatchPrint,
            IContainerElementParser containerElementParser)
        {
            // Both dependencies are kept for every later Load call. The settings object is updated
            // in place rather than replaced, so any other holder of the same reference sees the
            // loaded values.
            _settingsBatchPrint = settingsBatchPrint;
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
            // The check runs before any property is written, so a null container leaves the
            // settings object as it was instead of half loaded.
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // Each option follows one pattern: the container, the element name, then 0 as the
            // default. In most cases the element name equals the property name, so a new option
            // needs a property and one matching call here.
            _settingsBatchPrint.BatchPrintCurrentLayout = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintCurrentLayout", 
                0);
            _settingsBatchPrint.BatchPrintJobLayoutWithNames = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintJobLayoutWithNames", 
                0);
            _settingsBatchPrint.BatchPrintJobLayout = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintJobLayout", 
                0);
            _settingsBatchPrint.BatchPrintProJobLayout = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintProJobLayout", 
                0);
            // The element name differs from the property name here.
            // BatchPrintJobLayoutNoOccuranceGrouping is filled from BatchPrintJobLayoutNoGrouping,
            // so renaming either side alone changes which stored element this property reads.
            _settingsBatchPrint.BatchPrintJobLayoutNoOccuranceGrouping = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintJobLayoutNoGrouping", 
                0);
            _settingsBatchPrint.BatchPrintJobLayout2 = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintJobLayout2", 
                0);
            _settingsBatchPrint.BatchPrintSimpleLayout = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintSimpleLayout", 
                0);
            _settingsBatchPrint.BatchPrintInputItemList = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintInputItemList", 
                0);
            _settingsBatchPrint.BatchPrintHardwareItemList = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintHardwareItemList", 
                0);
            _settingsBatchPrint.BatchPrintEdgingItemList = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintEdgingItemList", 
                0);
            _settingsBatchPrint.BatchPrintCuttingList = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintCuttingList", 
                0);
            _settingsBatchPrint.BatchPrintProCuttingList = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintProCuttingList", 
                0);
            _settingsBatchPrint.BatchPrintJobInvoice = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintJobInvoice", 
                0);
            _settingsBatchPrint.BatchPrintJobQuote = _containerElementParser.GetValue(xmlItem, "BatchPrintJobQuote", 0);
            _settingsBatchPrint.BatchPrintJobSummary = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintJobSummary", 
                0);
            // The piece label options start here. Each label variant is a separate call and
            // assignment, so one changed element name affects only its own property.
            _settingsBatchPrint.BatchPrintPieceLabelsPerSheet = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintPieceLabelsPerSheet", 
                0);
            _settingsBatchPrint.BatchPrintPieceLabelsPerSheetVisualEdgingA4 = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintPieceLabelsPerSheetVisualEdgingA4", 
                0);
            // The property BatchPrintPieceLabelsPerSheetVisualEdgingA421 reads the element
            // BatchPrintPieceLabelsPerSheetVisualEdgingA4_2_1, with underscores. That string is
            // what is looked up in the XML, so it has to stay as written even if the property is
            // renamed.
            _settingsBatchPrint.BatchPrintPieceLabelsPerSheetVisualEdgingA421 = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintPieceLabelsPerSheetVisualEdgingA4_2_1", 
                0);
            _settingsBatchPrint.BatchPrintPieceLabelsPerSheetSimplified = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintPieceLabelsPerSheetSimplified", 
                0);
            _settingsBatchPrint.BatchPrintPieceLabelsPerSheetLayout2 = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintPieceLabelsPerSheetLayout2", 
                0);
            // This is the last option read, and Load does no range check on any value it assigns.
            _settingsBatchPrint.BatchPrintPieceLabelsPerSheetVisualEdging = _containerElementParser.GetValue(
                xmlItem, 
                "BatchPrintPieceLabelsPerSheetVisualEdging", 
                0);
        }
    }
}
