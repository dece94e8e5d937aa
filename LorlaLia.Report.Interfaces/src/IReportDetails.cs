/*
 * Service bundle handed to reports that exposes the job being printed together with every factory,
 * setting and helper a report needs to build PDF pages. It covers page geometry (margin and size
 * factories, header and footer builders), text and layout building (fonts, phrases, paragraphs,
 * cells, tables and text direction), optimised results and sheet rendering, measurement-to-text
 * conversion and edging totals, and the company, user, tax, localisation and terms settings. Every
 * member is get-only, so a report reads these collaborators but cannot replace them.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.DateTime.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportDetails
    {
        /// <summary>
        /// The job whose details and results the report prints.
        /// </summary>
        IJob Job { get; }

        IPageMarginFactory PageMarginFactory { get; }
        IPageSizeFactory PageSizeFactory { get; }
        IReportSectionHeaderBuilder ReportSectionHeaderBuilder { get; }
        IReportSectionFooterBuilder ReportSectionFooterBuilder { get; }
        IRightToLeftText RightToLeftText { get; }
        IArialFontFactory ArialFontFactory { get; }
        IPhraseFactory PhraseFactory { get; }
        IParagraphFactory ParagraphFactory { get; }
        IPdfCellFactory PdfCellFactory { get; }
        IPdfTableFactory PdfTableFactory { get; }
        /// <summary>
        /// The unique optimised sheet that is currently selected, for reports that draw a single
        /// sheet layout.
        /// </summary>
        IUniqueOptimizedSheet SelectedUniqueOptimizedSheet { get; }
        IProcessedJobResultsHolder ProcessedJobResultsHolder { get; }
        /// <summary>
        /// Several members here are concrete classes rather than interfaces, so every
        /// implementation of this bundle depends on those exact types.
        /// </summary>
        OptimizationRenderFactory OptimizationRenderFactory { get; }
        IOptimizationRenderSettings OptimizationRenderSettings { get; }
        IEdgingDashPatterns EdgingDashPatterns { get; }
        ISettingsOptimizer SettingsOptimizer { get; }
        IDashPatterns DashPatterns { get; }
        IConvertMeasurementToText ConvertMeasurementToText { get; }
        IResultsSummaryEdgingTotalLengths ResultsSummaryEdgingTotalLengths { get; }
        IResultsSummaryFactory ResultsSummaryFactory { get; }
        ISettingsMiscWrapper SettingsMiscWrapper { get; }
        IUniqueLayoutDisplayGenerator UniqueLayoutDisplayGenerator { get; }
        OptimizationRenderSettingsGeneralFactory OptimizationRenderSettingsGeneralFactory { get; }
        SheetPanelEdgingRendererFactory SheetPanelEdgingRendererFactory { get; }
        SheetPanelRendererFactory SheetPanelRendererFactory { get; }
        RenderRectFactory RenderRectFactory { get; }
        SheetPanelsFactory SheetPanelsFactory { get; }
        PanelLabelTextDeterminer PanelLabelTextDeterminer { get; }
        ISettingsTax SettingsTax { get; }
        ISettingsCompany SettingsCompany { get; }
        ISettingsUser SettingsUser { get; }
        ISettingsLocalization SettingsLocalization { get; }
        INoDataTableBuilder NoDataTableBuilder { get; }
        ILorlaLiaEnvironment LorlaLiaEnvironment { get; }
        IPdfCellExtensions PdfCellExtensions { get; }
        ILorlaLiaDateTime LorlaLiaDateTime { get; }
        IReportCompanyLogoGenerator ReportCompanyLogoGenerator { get; }
        IBaseFontFactory BaseFontFactory { get; }
        IThreeOfNineFontFactory ThreeOfNineFontFactory { get; }
        ISettingsTermsAndConditions SettingsTermsAndConditions { get; }
    }
}
