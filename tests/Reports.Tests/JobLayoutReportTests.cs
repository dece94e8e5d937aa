using System;
using Xunit;

namespace Reports.Tests
{
    public class JobLayoutReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public JobLayoutReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The job layout is offered once the job has sheets. Run, it turns its A4 page to landscape
        /// with 10 point sides and a 15 point top, then stops at the hidden text direction when it builds
        /// the first sheet's table, before its cutting list, info block or drawing is written.
        /// </summary>
        [Fact]
        public void JobLayoutReport_IsOfferedForTheOptimizedJob_SetsUpItsLandscapePage_AndStopsAtTheHiddenTextDirectionAtTheFirstSheet()
        {
            var layout = new ReportPlugin("LorlaLia.Reports.JobLayoutReport").Create(_job.Details);

            Assert.Equal(new[] { 842f, 595f, 10f, 15f, 10f }, ReportPlugin.GenerateUntilHiddenText(layout, _pdf));
            Assert.True(layout.IsAvailable);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
