using System.Reflection;
using System.Resources;
using Xunit;

namespace Reports.Tests
{
    public class LayoutNGReportTests : IClassFixture<OptimizedJobFixture>
    {
        private readonly OptimizedJobFixture _job;

        public LayoutNGReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The layout without occurrence grouping takes its page margins from its hidden data table
        /// while it is made, so the report type stops there.
        /// </summary>
        [Fact]
        public void LayoutNGReport_StopsAtItsHiddenDataTableWhenMade()
        {
            var plugin = new ReportPlugin("LorlaLia.Reports.LayoutNGReport");

            var stop = Assert.Throws<TargetInvocationException>(() => plugin.Create(_job.Details));

            var missing = Assert.IsType<MissingManifestResourceException>(stop.InnerException);
            Assert.Contains("data table of LorlaLia.Reports.LayoutNGReport", missing.Message);
            Assert.Contains("offset 860", missing.Message);
        }
    }
}
