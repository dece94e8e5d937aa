/*
 * Builds the data for a hardware report from one job: a header and the rows of the main table.
 * GetMainTableRows keeps only the hardware input items and merges those with equal tag and notes
 * by summing their quantities. It then turns each merged item into four labelled columns and picks
 * them back out by header to form a row. GetHeaderData pairs each localized label and separator
 * with a client or job value, and counts the hardware items. The job given to the constructor is
 * the only state, and every method reads it.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using Bootstrap;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Plugins.Hardware;
using LorlaLia.Report;
using IJob = LorlaLia.Domain.Job.Interfaces.IJob;
using Resx = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Reports.HardwareReport
{
    public class HardwareReportDataGenerator : IHardwareReportDataGenerator
    {
        /// <summary>
        /// Source of input items, client and details for both the header and the table; it is set
        /// once in the constructor.
        /// </summary>
        private readonly IJob _job;

        public HardwareReportDataGenerator(IJob job)
        {
            _job = job;
        }

        /// <summary>
        /// Rows follow the order in which each tag and notes pair first appears. The Select calls
        /// are deferred, so columns and rows are built only when the caller enumerates the result.
        /// </summary>
        public IEnumerable<MainTableRow> GetMainTableRows()
        {
            var itemsSortedByIndex = GetProcessedJobInputItems();
            var columns = itemsSortedByIndex.Select(CreateColumns);
            return columns.Select(CreateRow);
        }

        public HeaderData GetHeaderData()
        {
            var userName = GetUserNameString();
            // When InputItems is null this count is null, and the null int? later formats as an
            // empty string for the total.
            var inputItemsRead = _job.InputItems?.Count(x => x.InputItemTypeIdentifier == HardwareInputItemDetails.InputUniqueKey);

            var labelSuffix = Resx.Separator;

            var clientItem = new ReportHeaderItem(Resx.ClientName + labelSuffix, _job.Client?.Name);
            var phoneItem = new ReportHeaderItem(Resx.PhoneNumber + labelSuffix, _job.Client?.Phone);
            var faxItem = new ReportHeaderItem(Resx.FaxNumber + labelSuffix, _job.Client?.Fax);
            var addressItem = new ReportHeaderItem(Resx.Address + labelSuffix, _job.Client?.Address);
            var referenceItem = new ReportHeaderItem(Resx.JobReference + labelSuffix, _job.Details?.Reference);
            var quoteNumberItem = new ReportHeaderItem(Resx.QuoteNumber + labelSuffix, _job.Details?.QuoteNumber);
            // The null-conditional covers the whole chain, so a null Details gives a null value
            // rather than a formatted date.
            var dateRequiredItem = new ReportHeaderItem(Resx.DateRequired + labelSuffix, _job.Details?.DateRequired.ToString());
            var totalHardwareItem = new ReportHeaderItem(Resx.TotalHardware + labelSuffix, inputItemsRead.ToString());

            return new HeaderData(userName, clientItem, phoneItem, faxItem, addressItem, referenceItem, quoteNumberItem, dateRequiredItem, totalHardwareItem);
        }

        private IEnumerable<IJobInputItem> GetProcessedJobInputItems()
        {
            var itemsSeen = new List<IJobInputItem>();
            // Only items whose type identifier equals the hardware key take part; other input
            // types are ignored.
            var tableItems = _job.InputItems.Where(x => x.InputItemTypeIdentifier == HardwareInputItemDetails.InputUniqueKey);
            foreach (var inputItem in tableItems)
            {
                // Items merge only when both Tag and TextToPrint match a stored item; same tag
                // with different text becomes its own row.
                var itemSeen = itemsSeen.FirstOrDefault(x => x.MaterialTag == inputItem.MaterialTag && x.Notes == inputItem.Notes);
                if (itemSeen != null)
                {
                    // For example, two items with tag "A", notes "x" and quantities 2 and 3 give
                    // one row with quantity 5.
                    itemSeen.Quantity = itemSeen.Quantity + inputItem.Quantity;
                    continue;
                }
                
                // The first occurrence is stored as the result of Copy, so later quantities are
                // added to that stored object and not to the item read from the job.
                itemsSeen.Add((IJobInputItem)inputItem.Copy());
            }

            return itemsSeen;
        }

        private static IReportColumns CreateColumns(IJobInputItem item)
        {
            var columns = new ReportColumns();

            columns.Add(new ReportColumn(Resx.Code, ResourceBlob.ReadSingle(400), item.Name));
            columns.Add(new ReportColumn(Resx.Tag, ResourceBlob.ReadSingle(404), item.MaterialTag));

            var quantity = item.Quantity;
            columns.Add(new ReportColumn(Resx.Quantity, ResourceBlob.ReadSingle(408), quantity.ToString()));
            columns.Add(new ReportColumn(Resx.Notes, ResourceBlob.ReadSingle(412), item.Notes));
             
            return columns;
        }

        private static MainTableRow CreateRow(IReportColumns columns)
        {
            var reportColumns = columns;
            // Columns are found by their localized header text, so these lookups must use the same
            // Resx strings as CreateColumns; if a header is missing, First throws.
            var positionColumn = reportColumns.First(X => X.ColumnHeader == Resx.Code);
            var tagColumn = reportColumns.First(X => X.ColumnHeader == Resx.Tag);
            var originalQuantityColumn = reportColumns.First(X => X.ColumnHeader == Resx.Quantity);
            var text1Column = reportColumns.First(X => X.ColumnHeader == Resx.Notes);

            var mainTableRow = new MainTableRow(positionColumn, tagColumn, originalQuantityColumn, text1Column);
            
            return mainTableRow;
        }

        private string GetUserNameString()
        {
            var jobCode = _job.Details?.Code;
            var defaultName = Resx.Hardware;
            // With a job code the heading reads the report name, " - " and the code; with a null or
            // empty code it is the name alone.
            return string.IsNullOrEmpty(jobCode) ? defaultName : defaultName + " - " + jobCode;
        }
    }
}
