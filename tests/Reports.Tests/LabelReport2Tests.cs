using System.Resources;
using Xunit;

namespace Reports.Tests
{
    public class LabelReport2Tests : IClassFixture<OptimizedJobFixture>
    {
        private readonly OptimizedJobFixture _job;

        public LabelReport2Tests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The second label layout takes its page margins from its hidden data table while it is
        /// made, so the report type stops there.
        /// </summary>
        [Fact]
        public void LabelReport2_StopsAtItsHiddenDataTableWhenMade()
        {
            var stop = Assert.IsType<MissingManifestResourceException>(Assert.Throws<System.Reflection.TargetInvocationException>(() => new ReportPlugin("LorlaLia.Reports.LabelReport2").Create(_job.Details)).InnerException);

            Assert.Contains("data table of LorlaLia.Reports.LabelReport2", stop.Message);
            Assert.Contains("offset 476", stop.Message);
        }
    }
}
