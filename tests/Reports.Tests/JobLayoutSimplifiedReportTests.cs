using System;
using iTextSharp.text;
using LorlaLia.Infrastructure.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class JobLayoutSimplifiedReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();
        private readonly ReportPlugin _plugin = new ReportPlugin("LorlaLia.Reports.JobLayoutSimplifiedReport");

        public JobLayoutSimplifiedReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The job has sheets, so the report sets up its landscape A4 page with 15 point margins and
        /// starts the first sheet's table, whose text direction is read from the hidden texts.
        /// </summary>
        [Fact]
        public void JobLayoutSimplified_SetsUpItsLandscapePage_AndStopsAtTheHiddenTextDirectionOfTheFirstSheetsTable()
        {
            var report = _plugin.Create(_job.Details).Report;
            Document page = null;

            var stop = Assert.Throws<TypeInitializationException>(() => _pdf.Write((document, writer) =>
            {
                page = document;
                report.Generate(document, writer);
            }));

            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
            Assert.Equal(new[] { 842f, 595f, 15f, 15f, 15f, 15f }, new[] { page.PageSize.Width, page.PageSize.Height, page.LeftMargin, page.RightMargin, page.TopMargin, page.BottomMargin });
        }

        /// <summary>
        /// The report is offered only in the business edition, asked again each time.
        /// </summary>
        [Fact]
        public void JobLayoutSimplifiedReport_IsAvailableOnlyInTheBusinessEdition()
        {
            var environment = _job.FakeOf<ILorlaLiaEnvironment>().On("IsBusinessEditionActive", false);
            var reportType = _plugin.Create(_job.Details);

            Assert.False(reportType.IsAvailable);
            environment.On("IsBusinessEditionActive", true);
            Assert.True(reportType.IsAvailable);
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
