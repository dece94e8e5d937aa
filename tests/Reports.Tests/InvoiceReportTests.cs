using System;
using System.Linq;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class InvoiceReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public InvoiceReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The invoice summarizes the job's results when it is composed, sets up its A4 page with the
        /// short top margin, then stops at the hidden text direction when it builds its header block,
        /// before any line is written.
        /// </summary>
        [Fact]
        public void Invoice_SummarizesTheJobsResults_AndStopsAtTheHiddenTextDirectionAtTheHeaderBlock()
        {
            var invoice = new ReportPlugin("LorlaLia.Reports.InvoiceReport").Create(_job.Details);
            var page = ReportPlugin.GenerateUntilHiddenText(invoice, _pdf);

            Assert.True(invoice.IsAvailable);
            Assert.Equal(new[] { 595f, 842f, 63f, 36f, 63f }, page);
            Assert.Same(_job.Results, _job.FakeOf<IResultsSummaryFactory>().CallsTo("GenerateSummarizedResults").Last()[0]);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
