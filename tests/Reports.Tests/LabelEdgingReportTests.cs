using System.Resources;
using Xunit;

namespace Reports.Tests
{
    public class LabelEdgingReportTests : IClassFixture<OptimizedJobFixture>
    {
        private readonly OptimizedJobFixture _job;

        public LabelEdgingReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The edging label reads its header and footer switches from its hidden data table while it
        /// is made, so the report type stops there.
        /// </summary>
        [Fact]
        public void LabelEdgingReport_StopsAtItsHiddenDataTableWhenMade()
        {
            var stop = Assert.IsType<MissingManifestResourceException>(Assert.Throws<System.Reflection.TargetInvocationException>(() => new ReportPlugin("LorlaLia.Reports.LabelEdgingReport").Create(_job.Details)).InnerException);

            Assert.Contains("data table of LorlaLia.Reports.LabelEdgingReport", stop.Message);
            Assert.Contains("offset 708", stop.Message);
        }
    }
}
