/*
 * Stores a set of integer batch-print options, one per printable layout or report, each behind a
 * plain get/set property with no validation. Besides the typed properties, a string indexer
 * reaches any public property by its exact name through reflection, so code that holds a setting's
 * name only as text can read or write it. Both routes touch the same backing fields, so a value
 * set through the indexer is seen by the typed property and the other way round.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsBatchPrint : ISettingsBatchPrint
    {
        /// <summary>
        /// Fields are hidden from the debugger so each value shows once, under its property name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintCurrentLayout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobLayoutWithNames;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobLayout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintProJobLayout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobLayoutNoOccuranceGrouping;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobLayout2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobNotes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintSimpleLayout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintInputItemList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintHardwareItemList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintEdgingItemList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintCuttingList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobInvoice;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobQuote;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintQuoteImportCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintQuoteInputItems;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintJobSummary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintProCuttingList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintCuttingListWithHolesAndGrooving;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintPieceLabelsPerSheetSimplified;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintPieceLabelsPerSheet;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintPieceLabelsPerSheetVisualEdgingA4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintPieceLabelsPerSheetVisualEdgingA421;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintPieceLabelsPerSheetLayout2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _batchPrintPieceLabelsPerSheetVisualEdging;

        /// <summary>
        /// The empty constructor leaves every option at 0 until a caller assigns it.
        /// </summary>
        public SettingsBatchPrint()
        {
        }

        public int BatchPrintCurrentLayout
        {
            get { return _batchPrintCurrentLayout; }
            set { _batchPrintCurrentLayout = value; }
        }

        public int BatchPrintJobLayoutWithNames
        {
            get { return _batchPrintJobLayoutWithNames; }
            set { _batchPrintJobLayoutWithNames = value; }
        }

        public int BatchPrintJobLayout
        {
            get { return _batchPrintJobLayout; }
            set { _batchPrintJobLayout = value; }
        }

        public int BatchPrintProJobLayout
        {
            get { return _batchPrintProJobLayout; }
            set { _batchPrintProJobLayout = value; }
        }

        /// <summary>
        /// Indexer lookups must spell this name exactly as declared, including Occurance, because
        /// reflection matches the text as written.
        /// </summary>
        public int BatchPrintJobLayoutNoOccuranceGrouping
        {
            get { return _batchPrintJobLayoutNoOccuranceGrouping; }
            set { _batchPrintJobLayoutNoOccuranceGrouping = value; }
        }

        public int BatchPrintJobLayout2
        {
            get { return _batchPrintJobLayout2; }
            set { _batchPrintJobLayout2 = value; }
        }

        public int BatchPrintJobNotes
        {
            get { return _batchPrintJobNotes; }
            set { _batchPrintJobNotes = value; }
        }

        public int BatchPrintSimpleLayout
        {
            get { return _batchPrintSimpleLayout; }
            set { _batchPrintSimpleLayout = value; }
        }

        public int BatchPrintInputItemList
        {
            get { return _batchPrintInputItemList; }
            set { _batchPrintInputItemList = value; }
        }

        public int BatchPrintHardwareItemList
        {
            get { return _batchPrintHardwareItemList; }
            set { _batchPrintHardwareItemList = value; }
        }

        public int BatchPrintEdgingItemList
        {
            get { return _batchPrintEdgingItemList; }
            set { _batchPrintEdgingItemList = value; }
        }

        public int BatchPrintCuttingList
        {
            get { return _batchPrintCuttingList; }
            set { _batchPrintCuttingList = value; }
        }

        public int BatchPrintJobInvoice
        {
            get { return _batchPrintJobInvoice; }
            set { _batchPrintJobInvoice = value; }
        }

        public int BatchPrintJobQuote
        {
            get { return _batchPrintJobQuote; }
            set { _batchPrintJobQuote = value; }
        }

        public int BatchPrintQuoteImportCode
        {
            get { return _batchPrintQuoteImportCode; }
            set { _batchPrintQuoteImportCode = value; }
        }

        public int BatchPrintQuoteInputItems
        {
            get { return _batchPrintQuoteInputItems; }
            set { _batchPrintQuoteInputItems = value; }
        }

        public int BatchPrintJobSummary
        {
            get { return _batchPrintJobSummary; }
            set { _batchPrintJobSummary = value; }
        }

        public int BatchPrintProCuttingList
        {
            get { return _batchPrintProCuttingList; }
            set { _batchPrintProCuttingList = value; }
        }

        public int BatchPrintCuttingListWithHolesAndGrooving
        {
            get { return _batchPrintCuttingListWithHolesAndGrooving; }
            set { _batchPrintCuttingListWithHolesAndGrooving = value; }
        }

        public int BatchPrintPieceLabelsPerSheetSimplified
        {
            get { return _batchPrintPieceLabelsPerSheetSimplified; }
            set { _batchPrintPieceLabelsPerSheetSimplified = value; }
        }

        public int BatchPrintPieceLabelsPerSheet
        {
            get { return _batchPrintPieceLabelsPerSheet; }
            set { _batchPrintPieceLabelsPerSheet = value; }
        }

        public int BatchPrintPieceLabelsPerSheetVisualEdgingA4
        {
            get { return _batchPrintPieceLabelsPerSheetVisualEdgingA4; }
            set { _batchPrintPieceLabelsPerSheetVisualEdgingA4 = value; }
        }

        /// <summary>
        /// The indexer key for this option is the full name ending in A421.
        /// BatchPrintPieceLabelsPerSheetVisualEdgingA4 is a separate property, so take care not to
        /// confuse the two when building names as strings.
        /// </summary>
        public int BatchPrintPieceLabelsPerSheetVisualEdgingA421
        {
            get { return _batchPrintPieceLabelsPerSheetVisualEdgingA421; }
            set { _batchPrintPieceLabelsPerSheetVisualEdgingA421 = value; }
        }

        public int BatchPrintPieceLabelsPerSheetLayout2
        {
            get { return _batchPrintPieceLabelsPerSheetLayout2; }
            set { _batchPrintPieceLabelsPerSheetLayout2 = value; }
        }

        public int BatchPrintPieceLabelsPerSheetVisualEdging
        {
            get { return _batchPrintPieceLabelsPerSheetVisualEdging; }
            set { _batchPrintPieceLabelsPerSheetVisualEdging = value; }
        }

        /// <summary>
        /// Gives access by property name for callers that hold the name as a string. For example,
        /// this["BatchPrintJobQuote"] returns the same value as BatchPrintJobQuote, boxed as an
        /// int, and assigning this["BatchPrintJobQuote"] = 2 makes BatchPrintJobQuote return 2.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                // The lookup uses the declared class rather than GetType(), so properties added by
                // a subclass cannot be reached through this indexer.
                System.Type myType = typeof(SettingsBatchPrint);
                // GetProperty matches the name case-sensitively, so an unknown or differently
                // cased name such as "batchPrintJobQuote" yields null.
                PropertyInfo myPropInfo = myType.GetProperty(propertyName);
                // With a null PropertyInfo this call throws NullReferenceException, so callers
                // must pass a name that exists on this class.
                return myPropInfo.GetValue(this, null);
            }
            set
            {
                System.Type myType = typeof(SettingsBatchPrint);
                // Performs the same name lookup as the getter and returns the same null for an
                // unknown name.
                PropertyInfo myPropInfo = myType.GetProperty(propertyName);
                // The value is not parsed: a string such as "2" makes SetValue throw
                // ArgumentException, so pass an int. An unknown name fails with
                // NullReferenceException, as in the getter.
                myPropInfo.SetValue(this, value, null);
            }
        }
    }
}
