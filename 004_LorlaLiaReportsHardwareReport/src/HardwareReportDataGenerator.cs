using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Report;
using IJob = LorlaLia.Domain.Job.Interfaces.IJob;
using Resx = LorlaLia.Languages.Language;

namespace LorlaLia.Reports.HardwareReport
{
    public class HardwareReportDataGenerator : IHardwareReportDataGenerator
    {
        private readonly IJob _job;

        public HardwareReportDataGenerator(IJob job)
        {
            _job = job;
        }

        /// <summary>
        /// Lazy: rows are built only when the caller enumerates them, and again on each
        /// enumeration.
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
            // Null when the job returns no input item list, which prints as an empty value.
            var inputItemsRead = _job.GetInputItems()?.Count(x => x.ItemType == Resx.ItemType_Hardware);

            var labelSuffix = ReportConsts.LabelSuffix;

            var clientItem = new ReportHeaderItem(Resx.Job_Client + labelSuffix, _job.GetClientDetails()?.Name);
            var projectItem = new ReportHeaderItem(Resx.Job_Project + labelSuffix, _job.GetClientDetails()?.Project);
            var locationItem = new ReportHeaderItem(Resx.Job_Location + labelSuffix, _job.GetClientDetails()?.Location);
            var adviserItem = new ReportHeaderItem(Resx.Job_Adviser + labelSuffix, _job.GetClientDetails()?.Adviser);
            var callNumberItem = new ReportHeaderItem(Resx.Job_CallNumber + labelSuffix, _job.GetJobDetails()?.CallNumber);
            var jobNumberItem = new ReportHeaderItem(Resx.Job_JobNumber + labelSuffix, _job.GetJobDetails()?.JobNumber);
            // A null JobDetails gives an empty date rather than an exception.
            var dataOnItem = new ReportHeaderItem(Resx.Job_DataOn + labelSuffix, _job.GetJobDetails()?.JobTime.ToString());
            var inputItemReadItem = new ReportHeaderItem(Resx.Job_InputItemRead + labelSuffix, inputItemsRead.ToString());

            return new HeaderData(userName, locationItem, adviserItem, projectItem, clientItem, callNumberItem, jobNumberItem, dataOnItem, inputItemReadItem);
        }

        private IEnumerable<IJobInputItem> GetProcessedJobInputItems()
        {
            var itemsSeen = new List<IJobInputItem>();
            // Unlike the header count, GetInputItems is not null-checked here, so a null list
            // throws.
            var tableItems = _job.GetInputItems().Where(x => x.ItemType == Resx.ItemType_Hardware);
            foreach (var inputItem in tableItems)
            {
                // Items merge only when both Tag and TextToPrint match the first seen item with
                // that tag; same tag with different text becomes its own row.
                if (itemsSeen.Any(x => x.Tag == inputItem.Tag))
                {
                    var itemSeen = itemsSeen.First(x => x.Tag == inputItem.Tag);
                    if (inputItem.TextToPrint == itemSeen.TextToPrint)
                    {
                        // Adds into the stored copy, so the job's own input items keep their
                        // original quantities.
                        itemSeen.Quantity = itemSeen.Quantity + inputItem.Quantity;
                        continue;
                    }
                }
                
                // Rows keep the order in which each tag/text pair first appears; e.g. tags A, B, A
                // with equal text give rows A (quantities summed) and B.
                itemsSeen.Add(inputItem.ToJobInputItem());
            }

            return itemsSeen;
        }

        private static IReportColumns CreateColumns(IJobInputItem item)
        {
            var columns = new ReportColumns();

            columns.Add(new ReportColumn(Resx.Main_Position, ReportConsts.TableColumnWidthInPoints(400), item.Position));
            columns.Add(new ReportColumn(Resx.Main_Tag, ReportConsts.TableColumnWidthInPoints(404), item.Tag));

            var quantity = item.Quantity;
            columns.Add(new ReportColumn(Resx.Main_OriginalQuantity, ReportConsts.TableColumnWidthInPoints(408), quantity.ToString()));
            columns.Add(new ReportColumn(Resx.Main_Text1, ReportConsts.TableColumnWidthInPoints(412), item.TextToPrint));
             
            return columns;
        }

        private static MainTableRow CreateRow(IReportColumns columns)
        {
            var reportColumns = columns;
            // Columns are looked up by their localised name, so it must match the name used in
            // CreateColumns.
            var positionColumn = reportColumns.First(X => X.ColumnName == Resx.Main_Position);
            var tagColumn = reportColumns.First(X => X.ColumnName == Resx.Main_Tag);
            var originalQuantityColumn = reportColumns.First(X => X.ColumnName == Resx.Main_OriginalQuantity);
            var text1Column = reportColumns.First(X => X.ColumnName == Resx.Main_Text1);

            var mainTableRow = new MainTableRow(positionColumn, tagColumn, originalQuantityColumn, text1Column);
            
            return mainTableRow;
        }

        private string GetUserNameString()
        {
            var operatorName = _job.GetJobDetails()?.UserName;
            var defaultName = Resx.Report_unknown;
            // With an operator name the header reads the unknown label, " - " and the name; with a
            // null or empty name it is the label alone.
            return string.IsNullOrEmpty(operatorName) ? defaultName : defaultName + " - " + operatorName;
        }
    }
}
