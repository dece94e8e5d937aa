using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.ReflectionModel;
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
        /// and the finder's catalog holds each report type they export. Composing them then makes every
        /// report, and some reports' constructors reach WPF or the hidden tables, which Mono lacks: there
        /// the composition stops, its failure goes to the exception handler and no report is offered.
        /// </summary>
        [Fact]
        public void PluginsFinder_CataloguesEveryReportExportedByThePluginsInTheReportsFolderBesideTheProgram()
        {
            var programDirectory = Path.GetDirectoryName(typeof(ReportsPluginsFinder).Assembly.Location);
            var plugins = Directory.GetFiles(Path.Combine(programDirectory, "Reports"), "LorlaLia.Reports.*.dll");
            var fileSystem = new LorlaLiaFileSystem();
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationPath", programDirectory);
            var dialog = new Fake<INotificationDialog>();
            var exceptionHandler = new Fake<IExceptionHandler>();
            var directoryFinder = new ReportsDirectoryPluginFinder(new DirectoryServices(fileSystem), environment.Object, fileSystem, dialog.Object);
            var finder = new ReportCategories(new ReportsPluginsFinder(Details(), directoryFinder, exceptionHandler.Object));

            var exported = plugins.SelectMany(plugin => Assembly.LoadFrom(plugin).GetTypes())
                .Where(type => type.GetCustomAttributes<ExportAttribute>().Any(export => export.ContractType == typeof(IReportType)))
                .Select(type => type.FullName).OrderBy(name => name).ToList();
            var catalogued = directoryFinder.CreateCatalogFromDirectory().Parts
                .Where(part => part.ExportDefinitions.Any(export => export.ContractName == typeof(IReportType).FullName))
                .Select(part => ReflectionModelServices.GetPartType(part).Value.FullName).OrderBy(name => name);

            Assert.Equal(23, plugins.Length);
            Assert.Equal(exported, catalogued);
            Assert.Empty(dialog.Calls);
            Assert.Empty(finder.GetAvailableReports());
            Assert.Single(exceptionHandler.CallsTo("HandleWithTracing"));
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
