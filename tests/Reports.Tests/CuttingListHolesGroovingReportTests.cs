using System;
using Xunit;

namespace Reports.Tests
{
    public class CuttingListHolesGroovingReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public CuttingListHolesGroovingReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The cutting list with holes and grooving is always offered. Run, it sets up its A4 portrait
        /// page with 40 point margins and 60 at the bottom, then stops at the hidden text direction
        /// when it builds the frame of its info block, before the job's materials and panels are written.
        /// </summary>
        [Fact]
        public void CuttingListHolesGroovingReport_SetsUpItsPortraitPage_AndStopsAtTheHiddenTextDirectionAtTheInfoBlock()
        {
            var cuttingList = new ReportPlugin("LorlaLia.Reports.CuttingListHolesGroovingReport").Create(_job.Details);

            Assert.Equal(new[] { 595f, 842f, 40f, 40f, 60f }, ReportPlugin.GenerateUntilHiddenText(cuttingList, _pdf));
            Assert.True(cuttingList.IsAvailable);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
