using System;
using Xunit;

namespace Reports.Tests
{
    public class LabelSimplifiedReportTests : IClassFixture<OptimizedJobFixture>
    {
        private readonly OptimizedJobFixture _job;

        public LabelSimplifiedReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The simplified label's type reads its category from its hidden data table when it is
        /// made, so it stops there.
        /// </summary>
        [Fact]
        public void LabelSimplifiedReport_StopsAtItsHiddenDataTableWhenMade()
        {
            var stop = Assert.IsType<TypeInitializationException>(Assert.Throws<System.Reflection.TargetInvocationException>(() => new ReportPlugin("LorlaLia.Reports.LabelSimplifiedReport").Create(_job.Details)).InnerException);

            Assert.Equal("Embedded.EmbeddedDataReader", stop.TypeName);
            Assert.IsType<InvalidOperationException>(stop.InnerException);
        }
    }
}
