using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class InputReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();
        private readonly ReportPlugin _plugin = new ReportPlugin("LorlaLia.Reports.InputReport");

        public InputReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The input report is always offered. Run, it sets up its A4 landscape page with 20 point
        /// margins and 16 at the bottom, then stops at the hidden text direction when it builds the
        /// frame of its info block, before the job's details and item tables are written.
        /// </summary>
        [Fact]
        public void InputReport_SetsUpItsLandscapePage_AndStopsAtTheHiddenTextDirectionAtTheInfoBlock()
        {
            var inputReport = _plugin.Create(_job.Details);

            Assert.Equal(new[] { 842f, 595f, 20f, 20f, 16f }, ReportPlugin.GenerateUntilHiddenText(inputReport, _pdf));
            Assert.True(inputReport.IsAvailable);
        }

        /// <summary>
        /// The items are listed in one table per item type, in the order the types first appear: the
        /// columns are those of the type's first item, each item gives a row of its column values with
        /// the first and last marked, and items that link no other items get the empty linked table.
        /// </summary>
        [Fact]
        public void InputReport_ListsTheItemsInOneTablePerItemType_UnderTheColumnsOfItsFirstItem()
        {
            var door = Item("Input Panel", new ReportColumns { new ReportColumn("Name", 20, "Door"), new ReportColumn("Length", 10, "800"), new ReportColumn("Qty", 7, "4") });
            var hinge = Item("Input Hardware", new ReportColumns { new ReportColumn("Code", 20, "Hinge"), new ReportColumn("Qty", 7, "8") });
            var shelf = Item("Input Panel", new ReportColumns { new ReportColumn("Name", 20, "Shelf"), new ReportColumn("Length", 10, "1000"), new ReportColumn("Qty", 7, "3") });
            var generator = _plugin.New("LorlaLia.ReportsInputReport.InputReportDataGenerator", new InputItemReportGroupingFactory());

            var tables = ((IEnumerable)generator.GetType().GetMethod("GetDataForTables").Invoke(generator, new object[] { new[] { door, hinge, shelf } })).Cast<object>().ToList();

            Assert.Equal(new[] { "Input Panel", "Input Hardware" }, tables.Select(table => Get(table, "TableHeading")));
            Assert.Equal(new[] { "Name", "Length", "Qty" }, ((IEnumerable<IReportColumn>)Get(tables[0], "ReportColumns")).Select(column => column.ColumnHeader));
            Assert.Equal(new[] { "Door 800 4", "Shelf 1000 3" }, Rows(tables[0]).Select(row => string.Join(" ", row.Select(cell => Get(cell, "Value")))));
            Assert.Equal(new[] { "Hinge 8" }, Rows(tables[1]).Select(row => string.Join(" ", row.Select(cell => Get(cell, "Value")))));
            Assert.Equal(new object[] { true, false, false }, Rows(tables[0])[0].Select(cell => Get(cell, "IsFirstColumn")));
            Assert.Equal(new object[] { false, false, true }, Rows(tables[0])[0].Select(cell => Get(cell, "IsLastColumn")));
            Assert.All(tables, table => Assert.Empty((IEnumerable<object>)Get(Get(table, "LinkedTableData"), "Rows")));
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }

        private static IJobInputItem Item(string type, IReportColumns columns)
        {
            return new Fake<IJobInputItem>().On("InputItemTypeIdentifier", type).On("GetReportColumns", columns)
                .On("GetLinkedPluginReportColumns", new IReportColumns[0]).Object;
        }

        private static List<List<object>> Rows(object table)
        {
            return ((IEnumerable)Get(table, "Rows")).Cast<object>().Select(row => ((IEnumerable)Get(row, "Columns")).Cast<object>().ToList()).ToList();
        }

        private static object Get(object instance, string property)
        {
            return instance.GetType().GetProperty(property).GetValue(instance);
        }
    }
}
