using System;
using Xunit;

namespace Reports.Tests
{
    public class ProJobLayoutReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public ProJobLayoutReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// Outside the business edition the barcode job layout is offered as unavailable (the print
        /// marks such a report "only in pro"). Run, it sets up its A4 page with a 60 point foot, then
        /// stops at the hidden text direction when it builds the first sheet's table, before its info
        /// block, cutting list or drawing is written.
        /// </summary>
        [Fact]
        public void ProJobLayoutReport_IsUnavailableOutsideTheBusinessEdition_SetsUpItsPage_AndStopsAtTheHiddenTextDirectionAtTheFirstSheet()
        {
            var layout = new ReportPlugin("LorlaLia.Reports.ProJobLayoutReport").Create(_job.Details);

            Assert.Equal(new[] { 595f, 842f, 40f, 40f, 60f }, ReportPlugin.GenerateUntilHiddenText(layout, _pdf));
            Assert.False(layout.IsAvailable);
            Assert.False(layout.Report.IsAvailable);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
