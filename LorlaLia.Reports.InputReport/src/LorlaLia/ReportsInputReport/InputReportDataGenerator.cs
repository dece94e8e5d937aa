/*
 * Turns a job and its input items into report data: a heading with labelled header items, and one
 * table per item type. GetDataForTables groups items by their type identifier and keeps that
 * identifier as the table key. Each table takes its column headers from the group's first item and
 * has one row per item. A table may also carry a linked table, whose rows come from folding every
 * item's linked plugin columns through the injected grouping factory. The header and table methods
 * share no state, so they can be called in either order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Languages.Properties;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Report;

namespace LorlaLia.ReportsInputReport {
    public class InputReportDataGenerator : IInputReportDataGenerator {
        /// <summary>
        /// Used only to build linked-table rows, by merging each item's linked columns into an
        /// accumulated dictionary.
        /// </summary>
        private readonly IInputItemReportGroupingFactory m_InputItemReportGroupingFactory;

        public InputReportDataGenerator(IInputItemReportGroupingFactory inputItemReportGroupingFactory) {
            m_InputItemReportGroupingFactory = inputItemReportGroupingFactory;
        }

        /// <summary>
        /// Quantity shows totalItems as passed in and does not count anything. A missing Client or
        /// Details gives empty values instead of throwing, and each label is the resource text
        /// followed by the separator.
        /// </summary>
        public HeaderData GetHeaderData(IJob job, int totalItems) {
            string reportHeading = GetReportHeading(job);
            ReportHeaderItem clientName = new ReportHeaderItem(Resources.ClientName + Resources.Separator, job.Client?.Name ?? string.Empty);
            ReportHeaderItem phoneNumber = new ReportHeaderItem(Resources.PhoneNumber + Resources.Separator, job.Client?.Phone ?? string.Empty);
            ReportHeaderItem faxNumber = new ReportHeaderItem(Resources.FaxNumber + Resources.Separator, job.Client?.Fax ?? string.Empty);
            ReportHeaderItem address = new ReportHeaderItem(Resources.Address + Resources.Separator, job.Client?.Address ?? string.Empty);
            ReportHeaderItem jobReference = new ReportHeaderItem(Resources.JobReference + Resources.Separator, job.Details?.Reference ?? string.Empty);
            ReportHeaderItem quoteNumber = new ReportHeaderItem(Resources.QuoteNumber + Resources.Separator, job.Details?.QuoteNumber ?? string.Empty);
            ReportHeaderItem quantity = new ReportHeaderItem(Resources.Quantity + Resources.Separator, totalItems.ToString());
            // If Details is null, the whole chain yields null, so the date falls back to an empty
            // string.
            ReportHeaderItem dateRequired = new ReportHeaderItem(Resources.DateRequired + Resources.Separator, job.Details?.DateRequired.ToShortDateString() ?? string.Empty);

            return new HeaderData(reportHeading, clientName, phoneNumber, faxNumber, address, jobReference, quoteNumber, quantity, dateRequired);
        }

        /// <summary>
        /// The quote number is added to the heading only when the job has one; otherwise the
        /// heading is the report title followed by a trailing space.
        /// </summary>
        private static string GetReportHeading(IJob job) {
            string glassDescriptionModifier = string.Empty;

            if (!string.IsNullOrEmpty(job.Details?.QuoteNumber)) {
                // For example, a quote number Q1 appends the label, the separator, a space and Q1
                // after the title and its space.
                glassDescriptionModifier = $"{Resources.QuoteNumber}{Resources.Separator} {job.Details?.QuoteNumber ?? string.Empty}";
            }

            string result = $"{Resources.InputItemList}{Resources.Space}{glassDescriptionModifier}";

            return result;
        }

        public IEnumerable<TableData> GetDataForTables(IEnumerable<IJobInputItem> jobInputItemsToOptimize) {
            List<TableData> result = Enumerable.Empty<TableData>().ToList();
            var inputItemListsGroupedByItemDefinition = GetInputItemsGroupedByItemDefinition(jobInputItemsToOptimize);
            foreach (var inputItemKeyValuePair in inputItemListsGroupedByItemDefinition) {
                var inputItemList = inputItemKeyValuePair.Value;
                // Headers come only from the first item, so the other items' rows line up with
                // them only if those items produce the same columns.
                IReportColumns reportColumns = inputItemList.FirstOrDefault()?.GetReportColumns() ?? new ReportColumns();
                // Select is deferred: GetReportColumns and ToTableRow run each time the rows are
                // enumerated, not here.
                IEnumerable<TableRow> tableRows = inputItemList.Select((inputItem) => ToTableRow(inputItem.GetReportColumns()));
                LinkedTableData linkedTableData = GetLinkedTableData(inputItemList);
                TableData tableData = new TableData(inputItemKeyValuePair.Key, reportColumns.ToArray(), tableRows, linkedTableData);
                result.Add(tableData);
            }
            return result;
        }

        private static Dictionary<string, List<IJobInputItem>> GetInputItemsGroupedByItemDefinition(IEnumerable<IJobInputItem> jobInputItemsToOptimize) {
            Dictionary<string, List<IJobInputItem>> result = new Dictionary<string, List<IJobInputItem>>();
            foreach (var jobInputItem in jobInputItemsToOptimize) {
                // Items are grouped by exact identifier match and keep their input order within
                // each list. A null identifier throws, because dictionary keys cannot be null.
                if (result.Keys.Contains(jobInputItem.InputItemTypeIdentifier)) {
                    result[jobInputItem.InputItemTypeIdentifier].Add(jobInputItem);
                } else {
                    var itemDefinitionNamedList = new List<IJobInputItem>();
                    itemDefinitionNamedList.Add(jobInputItem);
                    result.Add(jobInputItem.InputItemTypeIdentifier, itemDefinitionNamedList);
                }
            }
            return result;
        }
        
        private static TableRow ToTableRow(IEnumerable<IReportColumn> reportColumns) {
            List<TableColumn> tableColumns = new List<TableColumn>();
            // The first and last columns are found up front so each cell can be flagged by
            // comparison. With columns A, B and C, A is first, C is last and B is neither; a
            // single column is flagged as both first and last.
            IReportColumn firstReportColumn = reportColumns.FirstOrDefault();
            IReportColumn lastReportColumn = reportColumns.LastOrDefault();
            foreach(IReportColumn reportColumn in reportColumns) {
                bool isFirstIndex = reportColumn == firstReportColumn;
                bool isLastIndex = reportColumn == lastReportColumn;
                // A null column gives an empty cell value instead of throwing.
                TableColumn tableColumn = new TableColumn(isFirstIndex, isLastIndex, reportColumn?.Value ?? string.Empty);

                tableColumns.Add(tableColumn);
            }

            return new TableRow(tableColumns.ToArray());
        }

        private LinkedTableData GetLinkedTableData(IEnumerable<IJobInputItem> jobInputItems) {
            // Only the first item decides whether a linked table exists. If the list is empty or
            // that item has no linked columns, the result is LinkedTableData.Empty.
            var linkedTableDataReportColumns = jobInputItems.FirstOrDefault()?.GetLinkedPluginReportColumns() ?? Enumerable.Empty<IReportColumns>();
            if (linkedTableDataReportColumns.Any() == false) {
                return LinkedTableData.Empty;
            } else {
                Dictionary<string, IEnumerable<IReportColumn>> groupedByReference = GetDictionaryOfJobInputItemsGroupedByReferenceAndSortedByTotalQuantityDescending(jobInputItems);
                // There is one row per dictionary entry, and the headers come from the first
                // item's first linked column set.
                List<TableRow> tableRows = groupedByReference.Values.Select(ToTableRow).ToList();
                LinkedTableData linkedTableData = new LinkedTableData(linkedTableDataReportColumns.FirstOrDefault().ToArray(), tableRows);
                return linkedTableData;
            }
        }

        private Dictionary<string, IEnumerable<IReportColumn>> GetDictionaryOfJobInputItemsGroupedByReferenceAndSortedByTotalQuantityDescending(IEnumerable<IJobInputItem> jobInputItemsToOptimize) {
            Dictionary<string, IEnumerable<IReportColumn>> result = new Dictionary<string, IEnumerable<IReportColumn>>();
            foreach (IJobInputItem jobInputItem in jobInputItemsToOptimize) {
                IEnumerable<IReportColumns> linkedTableDataReportColumnsList = jobInputItem.GetLinkedPluginReportColumns();
                // The factory takes the accumulated dictionary and returns the one used for the
                // next item, so each item's linked columns are merged into entries built from
                // earlier items. How keys are chosen and merged is up to the factory.
                result = m_InputItemReportGroupingFactory.GetColumnsForSingleJobItem(linkedTableDataReportColumnsList, result);
            }

            return result;
        }
    }
}
