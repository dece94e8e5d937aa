using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using LorlaLia.OptimizationRender;
using Xunit;

namespace Reports.Tests
{
    public class LayoutReportTests : IClassFixture<OptimizedJobFixture>
    {
        private readonly OptimizedJobFixture _job;

        public LayoutReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// The selected layout's page takes its margins from the hidden data table while it is made;
        /// the table's decoder finds no blob, so the report type stops there.
        /// </summary>
        [Fact]
        public void LayoutReport_StopsAtItsHiddenDataTableWhenMade()
        {
            var plugin = new ReportPlugin("LorlaLia.Reports.LayoutReport");

            var stop = Assert.Throws<TargetInvocationException>(() => plugin.Create(_job.Details));

            var table = Assert.IsType<TypeInitializationException>(stop.InnerException);
            Assert.Equal("App.Landmarks.EmbeddedData", table.TypeName);
            Assert.Contains("hidden tables of LorlaLia.Reports.LayoutReport", Assert.IsType<MissingManifestResourceException>(table.InnerException).Message);
        }

        /// <summary>
        /// The layout reports' panel tables show a panel's symbol as letters when the print settings
        /// ask for them: one letter up to 26, then two.
        /// </summary>
        [Fact]
        public void PanelSymbols_AreOneLetterUpTo26_ThenTwoLetters()
        {
            Assert.Equal(new[] { "A", "Z", "AA", "AZ", "BA" }, new[] { 1, 26, 27, 52, 53 }.Select(SheetPanelSymbolConverter.ConvertNumberToLetter));
        }
    }
}
