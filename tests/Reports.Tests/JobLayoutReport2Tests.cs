using System;
using Xunit;

namespace Reports.Tests
{
    public class JobLayoutReport2Tests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public JobLayoutReport2Tests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The second job layout reads whether it is offered from its own hidden data table, so the
        /// report list stops there. Run, it turns its A4 page to landscape with 36 point margins, then
        /// stops at the hidden text direction when it builds the first sheet's table, before its panel
        /// summary, info block or drawing is written.
        /// </summary>
        [Fact]
        public void JobLayoutReport2_StopsAtItsHiddenDataTableWhenAskedIfOffered_AndAtTheHiddenTextDirectionAtTheFirstSheet()
        {
            var layout = new ReportPlugin("LorlaLia.Reports.JobLayoutReport2").Create(_job.Details);

            Assert.Equal(new[] { 842f, 595f, 36f, 36f, 36f }, ReportPlugin.GenerateUntilHiddenText(layout, _pdf));
            Assert.Equal("App.SingletonHolders.EmbeddedBlobReader", Assert.Throws<TypeInitializationException>(() => layout.IsAvailable).TypeName);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
