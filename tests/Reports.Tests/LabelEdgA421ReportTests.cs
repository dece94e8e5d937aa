using System;
using System.Linq;
using Xunit;

namespace Reports.Tests
{
    public class LabelEdgA421ReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public LabelEdgA421ReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The A4 sheet of labels is a landscape page without margins; the report stops at the hidden
        /// text direction, which it hands the writer before the first label.
        /// </summary>
        [Fact]
        public void LabelEdgA421Report_SetsUpALandscapeA4WithoutMargins_AndStopsAtTheHiddenTextDirection()
        {
            var labels = new ReportPlugin("LorlaLia.Reports.LabelEdgA421Report").Create(_job.Details);

            Assert.Equal(new[] { 842f, 595f, 0f, 0f }, ReportPlugin.GenerateUntilHiddenText(labels, _pdf).Take(4));
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
