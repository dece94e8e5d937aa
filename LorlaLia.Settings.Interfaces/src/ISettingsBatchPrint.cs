/*
 * Holds one int for each printable report or label layout used in batch printing, plus a string
 * indexer that reads or writes any of them by property name.
 */
namespace LorlaLia.Settings.Interfaces
{
	public interface ISettingsBatchPrint
	{
        int BatchPrintCurrentLayout { get; set; }
		int BatchPrintJobLayoutWithNames { get; set; }
		int BatchPrintJobLayout { get; set; }
		int BatchPrintProJobLayout { get; set; }
        /// <summary>
        /// The spelling "Occurance" is part of the member name, so keep it wherever this member is
        /// looked up by name through the indexer.
        /// </summary>
        int BatchPrintJobLayoutNoOccuranceGrouping { get; set; }
		int BatchPrintJobLayout2 { get; set; }
		int BatchPrintSimpleLayout { get; set; }
		int BatchPrintInputItemList { get; set; }
		int BatchPrintHardwareItemList { get; set; }
		int BatchPrintEdgingItemList { get; set; }
		int BatchPrintProCuttingList { get; set; }
		int BatchPrintCuttingList { get; set; }
		int BatchPrintJobInvoice { get; set; }
		int BatchPrintJobQuote { get; set; }
		int BatchPrintJobSummary { get; set; }
		int BatchPrintPieceLabelsPerSheetSimplified { get; set; }
		int BatchPrintPieceLabelsPerSheet { get; set; }
		int BatchPrintPieceLabelsPerSheetVisualEdgingA4 { get; set; }
		int BatchPrintPieceLabelsPerSheetVisualEdgingA421 { get; set; }
		int BatchPrintPieceLabelsPerSheetLayout2 { get; set; }
		int BatchPrintPieceLabelsPerSheetVisualEdging { get; set; }
		int BatchPrintJobNotes { get; set; }
		int BatchPrintQuoteImportCode { get; set; }
		int BatchPrintQuoteInputItems { get; set; }
		int BatchPrintCuttingListWithHolesAndGrooving { get; set; }
        /// <summary>
        /// The indexer takes and returns object, so callers must cast what they read and must pass
        /// values of a type the implementation accepts. Renaming a property breaks any string
        /// lookup of it.
        /// </summary>
        object this[string propertyName] { get; set; }
    }
}
