using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using iTextSharp.text;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// A report plug-in as the program loads it: its assembly from the Reports folder beside the
    /// program, and the report type it exports, made with the report details.
    /// </summary>
    public class ReportPlugin
    {
        public ReportPlugin(string assemblyName)
        {
            var reportsDirectory = Path.Combine(Path.GetDirectoryName(typeof(ReportsPluginsFinder).Assembly.Location), "Reports");
            Assembly = Assembly.LoadFrom(Path.Combine(reportsDirectory, assemblyName + ".dll"));
        }

        public Assembly Assembly { get; }

        public IReportType Create(IReportDetails details)
        {
            var exported = Assembly.GetTypes().Single(type => type.GetCustomAttributes<ExportAttribute>().Any(export => export.ContractType == typeof(IReportType)));
            return (IReportType)Activator.CreateInstance(exported, details);
        }

        /// <summary>
        /// Generates the report into a PDF until it stops at the hidden language table (first read for
        /// the text direction), and gives the width, height and left, top and bottom margins of the page it
        /// had set up by then.
        /// </summary>
        public static float[] GenerateUntilHiddenText(IReportType report, ReportPdf pdf)
        {
            Document page = null;
            var stop = Assert.Throws<TypeInitializationException>(() => pdf.Write((document, writer) =>
            {
                page = document;
                report.Report.Generate(document, writer);
            }));

            // The hidden table's failure is one exception that every test reaching the table rethrows,
            // so its stack trace is not this report's: the type name tells the stop.
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
            return new[] { page.PageSize.Width, page.PageSize.Height, page.LeftMargin, page.TopMargin, page.BottomMargin };
        }

        /// <summary>
        /// An instance of one of the plug-in's own classes.
        /// </summary>
        public object New(string typeName, params object[] arguments)
        {
            return Activator.CreateInstance(Assembly.GetType(typeName, true), arguments);
        }
    }
}
