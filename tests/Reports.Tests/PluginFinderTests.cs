using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using Infrastructure.Tests;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.FileSystem;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Services;
using Xunit;

namespace Reports.Tests
{
    public class PluginFinderTests
    {
        static PluginFinderTests()
        {
            PresentationCoreShim.Install();
        }

        /// <summary>
        /// As the program runs: the report plug-ins are built into the Reports folder beside the program,
        /// and each report type they export is composed with the report details. With no plug-in there
        /// the finder stops at the hidden "no report plug-ins" warning.
        /// </summary>
        [Fact]
        public void PluginsFinder_OffersEveryReportExportedByThePluginsInTheReportsFolderBesideTheProgram()
        {
            var programDirectory = Path.GetDirectoryName(typeof(ReportsPluginsFinder).Assembly.Location);
            var reportsDirectory = Path.Combine(programDirectory, "Reports");
            var plugins = Directory.Exists(reportsDirectory) ? Directory.GetFiles(reportsDirectory, "LorlaLia.Reports.*.dll") : new string[0];
            var fileSystem = new LorlaLiaFileSystem();
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationPath", programDirectory);
            var dialog = new Fake<INotificationDialog>();
            var exceptionHandler = new Fake<IExceptionHandler>();
            var directoryFinder = new ReportsDirectoryPluginFinder(new DirectoryServices(fileSystem), environment.Object, fileSystem, dialog.Object);
            var finder = new ReportCategories(new ReportsPluginsFinder(Details(), directoryFinder, exceptionHandler.Object));

            if (plugins.Length == 0)
            {
                var stop = Assert.Throws<TypeInitializationException>(() => finder.GetAvailableReports());
                Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
                return;
            }

            var exported = plugins.SelectMany(plugin => Assembly.LoadFrom(plugin).GetTypes())
                .Where(type => type.GetCustomAttributes<ExportAttribute>().Any(export => export.ContractType == typeof(IReportType)))
                .Select(type => type.FullName).OrderBy(name => name);
            var found = finder.GetAvailableReports().ToList();

            Assert.Empty(exceptionHandler.Calls);
            Assert.Empty(dialog.Calls);
            Assert.Equal(exported, found.Select(report => report.GetType().FullName).OrderBy(name => name));
            Assert.All(found, report => Assert.NotNull(report.Report));
        }

        /// <summary>
        /// The details the program hands each plug-in: the report classes of this assembly where one has
        /// no dependencies, a fake of every other service.
        /// </summary>
        private static IReportDetails Details()
        {
            var details = new Fake<IReportDetails>();
            var reportClasses = new object[] { new PageMarginFactory(), new PageSizeFactory(), new ReportHeaderSectionBuilder(), new RightToLeftText(), new ParagraphFactory(), new PdfTableFactory() };
            foreach (var property in typeof(IReportDetails).GetProperties().Where(property => property.PropertyType.IsInterface))
            {
                var type = property.PropertyType;
                var fake = Activator.CreateInstance(typeof(Fake<>).MakeGenericType(type));
                details.On(property.Name, reportClasses.FirstOrDefault(type.IsInstanceOfType) ?? fake.GetType().GetProperty("Object").GetValue(fake));
            }

            return details.Object;
        }
    }
}
