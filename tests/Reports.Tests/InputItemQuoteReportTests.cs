using System;
using System.Linq;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class InputItemQuoteReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public InputItemQuoteReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The input item quote sets up its A4 page with the tall bottom margin its footer needs and
        /// asks for the summary of the job's results, then stops at the hidden text direction when it
        /// builds the block of company and client details, before any line is written.
        /// </summary>
        [Fact]
        public void InputItemQuote_SummarizesTheJobsResults_AndStopsAtTheHiddenTextDirectionAtTheDetailsBlock()
        {
            var quote = new ReportPlugin("LorlaLia.Reports.InputItemQuoteReport").Create(_job.Details);
            var page = ReportPlugin.GenerateUntilHiddenText(quote, _pdf);

            Assert.True(quote.IsAvailable);
            Assert.Equal(new[] { 595f, 842f, 40f, 40f, 140f }, page);
            Assert.Same(_job.Results, _job.FakeOf<IResultsSummaryFactory>().CallsTo("GenerateSummarizedResults").Last()[0]);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
