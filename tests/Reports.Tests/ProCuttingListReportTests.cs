using System;
using LorlaLia.Infrastructure.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class ProCuttingListReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public ProCuttingListReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The barcoded cutting list is offered only in the business edition, the report and its type
        /// alike. Run, it sets up its A4 portrait page with 40 point margins and 60 at the bottom, then
        /// stops at the hidden text direction when it builds the frame of its info block, before the
        /// job code is drawn as a barcode and the job's materials and panels are written.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ProCuttingListReport_IsOfferedInTheBusinessEditionOnly_AndStopsAtTheHiddenTextDirectionAtTheInfoBlock(bool businessEdition)
        {
            _job.FakeOf<ILorlaLiaEnvironment>().On("IsBusinessEditionActive", businessEdition);

            var cuttingList = new ReportPlugin("LorlaLia.Reports.ProCuttingListReport").Create(_job.Details);

            Assert.Equal(businessEdition, cuttingList.IsAvailable);
            Assert.Equal(businessEdition, cuttingList.Report.IsAvailable);
            Assert.Equal(new[] { 595f, 842f, 40f, 40f, 60f }, ReportPlugin.GenerateUntilHiddenText(cuttingList, _pdf));
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
