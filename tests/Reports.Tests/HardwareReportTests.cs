using System.Reflection;
using System.Resources;
using Xunit;

namespace Reports.Tests
{
    public class HardwareReportTests : IClassFixture<OptimizedJobFixture>
    {
        private readonly OptimizedJobFixture _job;

        public HardwareReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The hardware list sets its A4 page and then takes its margins from its hidden data table
        /// while it is made, so the report type stops there, before any hardware item of the job is read.
        /// </summary>
        [Fact]
        public void HardwareReport_StopsAtItsHiddenDataTableWhenMade()
        {
            var plugin = new ReportPlugin("LorlaLia.Reports.HardwareReport");

            var stop = Assert.Throws<TargetInvocationException>(() => plugin.Create(_job.Details));

            var missing = Assert.IsType<MissingManifestResourceException>(stop.InnerException);
            Assert.Contains("data table of LorlaLia.Reports.HardwareReport", missing.Message);
            Assert.Contains("offset 384", missing.Message);
        }
    }
}
