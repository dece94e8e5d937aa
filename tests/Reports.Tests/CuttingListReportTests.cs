using System;
using System.Linq;
using Xunit;

namespace Reports.Tests
{
    public class CuttingListReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public CuttingListReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The cutting list is always offered. Run, it sets up its A4 portrait page with 25 mm margins
        /// at the top and sides and 20 mm at the bottom, then stops at the hidden text direction when
        /// it builds the frame of the job header, before the job's materials and panels are written.
        /// </summary>
        [Fact]
        public void CuttingListReport_SetsUpItsPortraitPage_AndStopsAtTheHiddenTextDirectionAtTheJobHeader()
        {
            var cuttingList = new ReportPlugin("LorlaLia.Reports.CuttingListReport").Create(_job.Details);

            var page = ReportPlugin.GenerateUntilHiddenText(cuttingList, _pdf);

            Assert.Equal(new[] { 595f, 842f, 70.9f, 70.9f, 56.7f }, page.Select(value => (float)Math.Round(value, 1)));
            Assert.True(cuttingList.IsAvailable);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
