using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Reports.Tests
{
    public class JobSummaryReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public JobSummaryReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The job summary is offered. Run, it gathers its tables' figures, turns its A4 page to
        /// landscape with 20 point margins, then stops at the hidden text direction when it builds its
        /// title block, before the header data (itself behind hidden labels) and the tables are written.
        /// </summary>
        [Fact]
        public void JobSummaryReport_SetsUpItsLandscapePage_AndStopsAtTheHiddenTextDirectionAtTheTitleBlock()
        {
            var summary = new ReportPlugin("LorlaLia.Reports.JobSummaryReport").Create(_job.Details);

            Assert.Equal(new[] { 842f, 595f, 20f, 20f, 20f }, ReportPlugin.GenerateUntilHiddenText(summary, _pdf));
            Assert.True(summary.IsAvailable);
        }

        /// <summary>
        /// The summary's tables, as the report type makes their data generator: the sheets each
        /// material of the optimised job takes with the area the pieces use, and the edging from the
        /// edged sides of the placed panels, its total length and number of pieces.
        /// </summary>
        [Fact]
        public void JobSummaryTables_ShowTheSheetsPerMaterialAndTheEdgingTotals()
        {
            var details = _job.Details;
            var generator = new ReportPlugin("LorlaLia.Reports.JobSummaryReport").New("LorlaLia.Reports.JobSummaryReport.JobSummaryReportDataGenerator",
                details.ResultsSummaryEdgingTotalLengths, details.ProcessedJobResultsHolder, details.ConvertMeasurementToText);

            var tables = (Dictionary<string, Dictionary<string, List<string>>>)generator.GetType().GetMethod("GetPlugInDataTypes").Invoke(generator, null);

            Assert.Equal(new[] { "PlugInReportsAvailable", "PlugInReportsSelectable" }, tables.Keys);
            Assert.Equal(new[] { "Oak", "Pine" }, tables["PlugInReportsAvailable"].Keys.OrderBy(name => name));
            Assert.Equal(new[] { "1", _job.Text.ConvertBaseAreaToString(4 * 800 * 596) }, tables["PlugInReportsAvailable"]["Oak"]);
            Assert.Equal(new[] { "1", _job.Text.ConvertBaseAreaToString(3 * 1000 * 300) }, tables["PlugInReportsAvailable"]["Pine"]);
            Assert.Equal(new[] { _job.Text.ConvertBaseMeasureToString(8 * 800), "8" }, tables["PlugInReportsSelectable"]["White ABS"]);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
