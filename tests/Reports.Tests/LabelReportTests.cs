using System;
using LorlaLia.Report.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class LabelReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public LabelReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The label report turns its A4 page to landscape with narrow margins, then stops at the hidden
        /// text direction when it builds the first label's table, before any label is written.
        /// </summary>
        [Fact]
        public void LabelReport_SetsUpItsLandscapePage_AndStopsAtTheHiddenTextDirectionAtTheFirstLabel()
        {
            var labels = new ReportPlugin("LorlaLia.Reports.LabelReport").Create(_job.Details);

            Assert.Equal(new[] { 842f, 595f, 9f, 5f, 9f }, ReportPlugin.GenerateUntilHiddenText(labels, _pdf));
            Assert.Equal(ReportCategory.Label, labels.Category);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
