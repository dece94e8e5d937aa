using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Report;
using Xunit;

namespace Reports.Tests
{
    public class EdgingReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public EdgingReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// Run, the edging report picks the job's edging items, sets up its A4 portrait page with 10
        /// point sides and top and a 15 point foot, then stops at the hidden text direction when it
        /// builds the frame of its info block, before the job's details and its edging rows are
        /// written (the rows' column headers are hidden texts too). The fixture's job holds its
        /// panels as generated items, so it has no input items of its own.
        /// </summary>
        [Fact]
        public void EdgingReport_SetsUpItsPortraitPage_AndStopsAtTheHiddenTextDirectionAtTheInfoBlock()
        {
            _job.Job.On("InputItems", Enumerable.Empty<IJobInputItem>());
            var edging = new ReportPlugin("LorlaLia.Reports.EdgingReport").Create(_job.Details);

            Assert.Equal(new[] { 595f, 842f, 10f, 10f, 15f }, ReportPlugin.GenerateUntilHiddenText(edging, _pdf));
        }

        /// <summary>
        /// The edging report is available only where the program's configuration file turns the
        /// EnableEdgingReport setting on; without the setting it is off.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData("<add key=\"EnableEdgingReport\" value=\"true\" />", true)]
        public void EdgingReport_IsAvailableOnlyWhenTheProgramsConfigurationEnablesIt(string setting, bool available)
        {
            var configuration = Path.Combine(_pdf.Folder, "LorlaLia.exe.config");
            File.WriteAllText(configuration, "<configuration><appSettings>" + setting + "</appSettings></configuration>");
            var program = AppDomain.CreateDomain("Program", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(typeof(ReportsPluginsFinder).Assembly.Location),
                ConfigurationFile = configuration
            });
            try
            {
                var probe = (AvailabilityProbe)program.CreateInstanceFromAndUnwrap(typeof(AvailabilityProbe).Assembly.Location, typeof(AvailabilityProbe).FullName);

                Assert.Equal(available, probe.IsAvailable());
            }
            finally
            {
                AppDomain.Unload(program);
            }
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }

        /// <summary>
        /// Asks the edging report type of the plug-in, inside the program's domain, whether it is available.
        /// </summary>
        private class AvailabilityProbe : MarshalByRefObject
        {
            public bool IsAvailable()
            {
                var type = new ReportPlugin("LorlaLia.Reports.EdgingReport").Assembly.GetType("LorlaLia.Reports.EdgingReport.EdgingReport", true);
                return (bool)type.GetProperty("IsAvailable").GetValue(FormatterServices.GetUninitializedObject(type));
            }
        }
    }
}
