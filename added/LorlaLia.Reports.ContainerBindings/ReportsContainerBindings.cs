using Autofac;
using LorlaLia.Infrastructure.Print;
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.Report;
using LorlaLia.Report.FontFactories;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Reports.ContainerBindings
{
    /// <summary>
    /// The report base the report plug-ins are built on: fonts, PDF building blocks, the details each
    /// report is handed, the finder that loads the plug-ins from the reports folder, and printing. No report of
    /// this build is a preview feature, so the alpha switch chooses nothing here.
    /// </summary>
    public class ReportsContainerBindings : Module
    {
        public ReportsContainerBindings(bool enableAlpha)
        {
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The fonts are loaded once, in the background at start, and shared by every report.
            builder.RegisterType<LorlaLiaReportBaseFont>().As<ILorlaLiaReportBaseFont>().SingleInstance();
            builder.RegisterType<ArialFontFactory>().As<IArialFontFactory>().SingleInstance();
            builder.RegisterType<Code2000FontFactory>().As<ICode2000FontFactory>().SingleInstance();
            builder.RegisterType<ThreeOfNineFontFactory>().As<IThreeOfNineFontFactory>().SingleInstance();
            builder.RegisterType<BaseFontFactory>().As<IBaseFontFactory>().SingleInstance();
            builder.RegisterType<ReportFontLoader>().As<IReportFontLoader>().SingleInstance();

            builder.RegisterType<PageMarginFactory>().As<IPageMarginFactory>().SingleInstance();
            builder.RegisterType<PageSizeFactory>().As<IPageSizeFactory>().SingleInstance();
            builder.RegisterType<ParagraphFactory>().As<IParagraphFactory>().SingleInstance();
            builder.RegisterType<PhraseFactory>().As<IPhraseFactory>().SingleInstance();
            builder.RegisterType<PdfCellFactory>().As<IPdfCellFactory>().SingleInstance();
            builder.RegisterType<PdfCellExtensions>().As<IPdfCellExtensions>().SingleInstance();
            builder.RegisterType<PdfTableFactory>().As<IPdfTableFactory>().SingleInstance();
            builder.RegisterType<RightToLeftText>().As<IRightToLeftText>().SingleInstance();
            builder.RegisterType<NoDataTableBuilder>().As<INoDataTableBuilder>().SingleInstance();
            builder.RegisterType<ReportHeaderSectionBuilder>().As<IReportSectionHeaderBuilder>().SingleInstance();
            builder.RegisterType<ReportSectionFooterBuilder>().As<IReportSectionFooterBuilder>().SingleInstance();
            builder.RegisterType<ReportCompanyLogoGenerator>().As<IReportCompanyLogoGenerator>().SingleInstance();
            builder.RegisterType<ReportSettings>().As<IReportSettings>();
            builder.RegisterType<ReportTextTrimmer>().As<IReportTextTrimmer>().SingleInstance();

            // Every report plug-in is made from the one set of details of the current job.
            builder.RegisterType<ReportDetails>().As<IReportDetails>().SingleInstance();
            builder.RegisterType<DashPatterns>().As<IDashPatterns>().SingleInstance();
            builder.RegisterType<ReportsDirectoryPluginFinder>().As<IReportsDirectoryPluginFinder>().SingleInstance();
            builder.RegisterType<ReportsPluginsFinder>().As<IReportsPluginsFinder>().SingleInstance();
            builder.RegisterType<ReportCategories>().As<IReportCategories>().AsSelf().SingleInstance();

            // Printing writes each report to a PDF file and opens it. The report and label commands
            // pass the reports on to the one plain print command.
            builder.RegisterType<PrintReportFactory>().As<IPrintReportFactory>().SingleInstance();
            builder.RegisterType<ReportPathGenerator>().As<IReportPathGenerator>().SingleInstance();
            builder.RegisterType<ReportFileWriter>().As<IReportFileWriter>().SingleInstance();
            builder.RegisterType<ProcessFactory>().As<IProcessFactory>().SingleInstance();
            builder.RegisterType<PrintCollectionCommand>().As<IPrintCollectionCommand>().SingleInstance();
            builder.RegisterType<PrintCommand>().As<IPrintCommand>().SingleInstance();
            builder.RegisterType<ReportPrintCommand>().As<IReportPrintCommand>().SingleInstance();
            builder.RegisterType<LabelPrintCommand>().As<ILabelPrintCommand>().SingleInstance();
        }
    }
}
