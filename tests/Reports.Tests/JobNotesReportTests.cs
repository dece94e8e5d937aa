using System;
using Xunit;

namespace Reports.Tests
{
    public class JobNotesReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public JobNotesReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The notes sheet is always offered. Run, it sets up its A4 portrait page with 40 point
        /// margins all round, then stops at the hidden text direction when it builds the frame of its
        /// info block, before the company, client or job details and the notes are written.
        /// </summary>
        [Fact]
        public void JobNotesReport_SetsUpItsPortraitPage_AndStopsAtTheHiddenTextDirectionAtTheInfoBlock()
        {
            var notes = new ReportPlugin("LorlaLia.Reports.JobNotesReport").Create(_job.Details);

            Assert.Equal(new[] { 595f, 842f, 40f, 40f, 40f }, ReportPlugin.GenerateUntilHiddenText(notes, _pdf));
            Assert.True(notes.IsAvailable);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
