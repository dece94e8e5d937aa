/*
 * Acts as the one holder that report builders read from. The constructor receives every page,
 * font, PDF, render, settings and formatting service, keeps each in a field and exposes it through
 * a property. Three values change after construction: the edging dash patterns, the processed
 * optimizer results and the selected sheet layout are each replaced whenever their Prism event is
 * published. The subscriptions are made at the end of the constructor, so nothing published
 * earlier reaches this object. Until the first matching event arrives, the results and the
 * selected layout read null. Consumers should read these three properties when they build a report
 * rather than caching them, since later events replace them.
 */
using System;
using System.Diagnostics;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.DateTime.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Report
{
    /// <summary>
    /// Implements IReportDetails as a property bag with no logic besides the three event handlers.
    /// Every report section handed this object therefore shares the same service instances and the
    /// same current results and layout.
    /// </summary>
    public class ReportDetails : IReportDetails
    {
        /// <summary>
        /// This attribute on every field hides the field from the debugger's variable windows, so
        /// while debugging each value appears once, under its matching public property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IJob _job;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPageMarginFactory _pageMarginFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPageSizeFactory _pageSizeFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReportSectionHeaderBuilder _reportSectionHeaderBuilder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReportSectionFooterBuilder _reportSectionFooterBuilder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IRightToLeftText _rightToLeftText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IArialFontFactory _arialFontFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPhraseFactory _phraseFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IParagraphFactory _paragraphFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPdfCellFactory _pdfCellFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPdfTableFactory _pdfTableFactory;

        /// <summary>
        /// Starts null and is set only by the NotifyOptimizationSelectedLayoutChanged handler; it
        /// holds whichever layout was published last.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IUniqueOptimizedSheet _selectedUniqueOptimizedSheet;

        /// <summary>
        /// Starts null and is replaced by each NotifyOptimizerResultsChanged publication, so it
        /// reflects the most recent results announced after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IProcessedJobResultsHolder _processedJobResultsHolder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OptimizationRenderFactory _optimizationRenderFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IOptimizationRenderSettings _optimizationRenderSettings;

        /// <summary>
        /// Begins as the injected instance and is overwritten by every
        /// EdgingDashPatternsGeneratedEvent, so the constructor argument only serves until patterns
        /// are first generated.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IEdgingDashPatterns _edgingDashPatterns;

        /// <summary>
        /// The only readonly field: it is assigned once in the constructor and its property has no
        /// setter, unlike every other field here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ISettingsTermsAndConditions _settingsTermsAndConditions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsOptimizer _settingsOptimizer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDashPatterns _dashPatterns;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IConvertMeasurementToText _convertMeasurementToText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IResultsSummaryEdgingTotalLengths _resultsSummaryEdgingTotalLengths;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IResultsSummaryFactory _resultsSummaryFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsMiscWrapper _settingsMiscWrapper;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IUniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SheetPanelEdgingRendererFactory _sheetPanelEdgingRendererFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SheetPanelRendererFactory _sheetPanelRendererFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RenderRectFactory _renderRectFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SheetPanelsFactory _sheetPanelsFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PanelLabelTextDeterminer _panelLabelTextDeterminer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsTax _settingsTax;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsCompany _settingsCompany;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsUser _settingsUser;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsLocalization _settingsLocalization;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private INoDataTableBuilder _noDataTableBuilder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ILorlaLiaEnvironment _lorlaLiaEnvironment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPdfCellExtensions _pdfCellExtensions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ILorlaLiaDateTime _lorlaLiaDateTime;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReportCompanyLogoGenerator _reportCompanyLogoGenerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IBaseFontFactory _baseFontFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IThreeOfNineFontFactory _threeOfNineFontFactory;

        /// <summary>
        /// Takes every collaborator from the caller and stores it unchanged. No argument is checked
        /// for null, so a null dependency only shows up when a report reads the matching property.
        /// The event aggregator is used only to subscribe and is not kept in any field.
        /// </summary>
        public ReportDetails(IJob job, IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder,
            IReportSectionFooterBuilder reportSectionFooterBuilder, IRightToLeftText rightToLeftText,
            IArialFontFactory arialFontFactory,
            IPhraseFactory phraseFactory, IParagraphFactory paragraphFactory, IPdfCellFactory pdfCellFactory,
            IPdfTableFactory pdfTableFactory, OptimizationRenderFactory optimizationRenderFactory,
            IOptimizationRenderSettings optimizationRenderSettings, IEdgingDashPatterns edgingDashPatterns,
            ISettingsOptimizer settingsOptimizer, IDashPatterns dashPatterns,
            IConvertMeasurementToText convertMeasurementToText,
            IEventAggregator eventAggregator, IResultsSummaryEdgingTotalLengths resultsSummaryEdgingTotalLengths,
            IResultsSummaryFactory resultsSummaryFactory, ISettingsMiscWrapper settingsMiscWrapper,
            IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            SheetPanelEdgingRendererFactory sheetPanelEdgingRendererFactory,
            SheetPanelRendererFactory sheetPanelRendererFactory, RenderRectFactory renderRectFactory,
            SheetPanelsFactory sheetPanelsFactory, PanelLabelTextDeterminer panelLabelTextDeterminer,
            ISettingsTax settingsTax,
            ISettingsCompany settingsCompany, ISettingsUser settingsUser, ISettingsLocalization settingsLocalization,
            INoDataTableBuilder noDataTableBuilder,
            ILorlaLiaEnvironment lorlaLiaEnvironment, IPdfCellExtensions pdfCellExtensions,
            ILorlaLiaDateTime lorlaLiaDateTime, IReportCompanyLogoGenerator reportCompanyLogoGenerator,
            IBaseFontFactory baseFontFactory, IThreeOfNineFontFactory threeOfNineFontFactory, ISettingsTermsAndConditions settingsTermsAndConditions)
        {
            // Every parameter except eventAggregator lands in its matching field here, in no
            // required order, since none of these assignments reads another field.
            _threeOfNineFontFactory = threeOfNineFontFactory;
            _baseFontFactory = baseFontFactory;
            _reportCompanyLogoGenerator = reportCompanyLogoGenerator;
            _lorlaLiaDateTime = lorlaLiaDateTime;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _sheetPanelEdgingRendererFactory = sheetPanelEdgingRendererFactory;
            _sheetPanelRendererFactory = sheetPanelRendererFactory;
            _renderRectFactory = renderRectFactory;
            _sheetPanelsFactory = sheetPanelsFactory;
            _pageSizeFactory = pageSizeFactory;
            _pageMarginFactory = pageMarginFactory;
            _reportSectionHeaderBuilder = reportSectionHeaderBuilder;
            _reportSectionFooterBuilder = reportSectionFooterBuilder;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _paragraphFactory = paragraphFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _job = job;
            _optimizationRenderFactory = optimizationRenderFactory;
            _optimizationRenderSettings = optimizationRenderSettings;
            _edgingDashPatterns = edgingDashPatterns;
            _settingsOptimizer = settingsOptimizer;
            _dashPatterns = dashPatterns;
            _convertMeasurementToText = convertMeasurementToText;
            _resultsSummaryEdgingTotalLengths = resultsSummaryEdgingTotalLengths;
            _resultsSummaryFactory = resultsSummaryFactory;
            _settingsMiscWrapper = settingsMiscWrapper;
            _uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
            _panelLabelTextDeterminer = panelLabelTextDeterminer;
            _settingsTax = settingsTax;
            _settingsCompany = settingsCompany;
            _settingsUser = settingsUser;
            _settingsLocalization = settingsLocalization;
            _noDataTableBuilder = noDataTableBuilder;
            _pdfCellExtensions = pdfCellExtensions;
            _settingsTermsAndConditions = settingsTermsAndConditions;

            // Replaces the whole patterns object each time the event is published; with Prism's
            // default options the handler runs on the publishing thread. A null argument would
            // overwrite the injected patterns with null, because the handler assigns without
            // checking.
            eventAggregator.GetEvent<EdgingDashPatternsGeneratedEvent>().Subscribe(arg => { _edgingDashPatterns = arg; });
            // Stores the latest processed results. Example: if results are published and then a
            // layout is selected, both properties are set; a report built after only the results
            // event still finds SelectedUniqueOptimizedSheet null.
            eventAggregator.GetEvent<NotifyOptimizerResultsChanged>()
                .Subscribe(arg => { _processedJobResultsHolder = arg; });
            // Tracks the sheet layout last announced. This handler and the results handler run
            // independently, so nothing here ties the selected layout to the current results.
            eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>()
                .Subscribe(arg => { _selectedUniqueOptimizedSheet = arg; });
        }

        /// <summary>
        /// The properties below expose the injected fields. Their private setters are never called
        /// in this class, so values change only through the constructor and the three event
        /// handlers.
        /// </summary>
        public IJob Job
        {
            get { return _job; }
            private set { _job = value; }
        }

        public IPageMarginFactory PageMarginFactory
        {
            get { return _pageMarginFactory; }
            private set { _pageMarginFactory = value; }
        }

        public IPageSizeFactory PageSizeFactory
        {
            get { return _pageSizeFactory; }
            private set { _pageSizeFactory = value; }
        }

        public IReportSectionHeaderBuilder ReportSectionHeaderBuilder
        {
            get { return _reportSectionHeaderBuilder; }
            private set { _reportSectionHeaderBuilder = value; }
        }

        public IReportSectionFooterBuilder ReportSectionFooterBuilder
        {
            get { return _reportSectionFooterBuilder; }
            private set { _reportSectionFooterBuilder = value; }
        }

        public IRightToLeftText RightToLeftText
        {
            get { return _rightToLeftText; }
            private set { _rightToLeftText = value; }
        }

        public IArialFontFactory ArialFontFactory
        {
            get { return _arialFontFactory; }
            private set { _arialFontFactory = value; }
        }

        public IPhraseFactory PhraseFactory
        {
            get { return _phraseFactory; }
            private set { _phraseFactory = value; }
        }

        public IParagraphFactory ParagraphFactory
        {
            get { return _paragraphFactory; }
            private set { _paragraphFactory = value; }
        }

        public IPdfCellFactory PdfCellFactory
        {
            get { return _pdfCellFactory; }
            private set { _pdfCellFactory = value; }
        }

        public IPdfTableFactory PdfTableFactory
        {
            get { return _pdfTableFactory; }
            private set { _pdfTableFactory = value; }
        }

        /// <summary>
        /// Null until the first NotifyOptimizationSelectedLayoutChanged event after construction,
        /// so report code reading it has to handle that case.
        /// </summary>
        public IUniqueOptimizedSheet SelectedUniqueOptimizedSheet
        {
            get { return _selectedUniqueOptimizedSheet; }
            private set { _selectedUniqueOptimizedSheet = value; }
        }

        /// <summary>
        /// Null until the first NotifyOptimizerResultsChanged event after construction; each later
        /// event replaces the reference returned here.
        /// </summary>
        public IProcessedJobResultsHolder ProcessedJobResultsHolder
        {
            get { return _processedJobResultsHolder; }
            private set { _processedJobResultsHolder = value; }
        }

        public OptimizationRenderFactory OptimizationRenderFactory
        {
            get { return _optimizationRenderFactory; }
            private set { _optimizationRenderFactory = value; }
        }

        public IOptimizationRenderSettings OptimizationRenderSettings
        {
            get { return _optimizationRenderSettings; }
            private set { _optimizationRenderSettings = value; }
        }

        /// <summary>
        /// Returns the injected patterns until the first generation event, then whatever the most
        /// recent event carried.
        /// </summary>
        public IEdgingDashPatterns EdgingDashPatterns
        {
            get { return _edgingDashPatterns; }
            private set { _edgingDashPatterns = value; }
        }

        public ISettingsOptimizer SettingsOptimizer
        {
            get { return _settingsOptimizer; }
            private set { _settingsOptimizer = value; }
        }

        public IDashPatterns DashPatterns
        {
            get { return _dashPatterns; }
            private set { _dashPatterns = value; }
        }

        public IConvertMeasurementToText ConvertMeasurementToText
        {
            get { return _convertMeasurementToText; }
            private set { _convertMeasurementToText = value; }
        }

        public IResultsSummaryEdgingTotalLengths ResultsSummaryEdgingTotalLengths
        {
            get { return _resultsSummaryEdgingTotalLengths; }
            private set { _resultsSummaryEdgingTotalLengths = value; }
        }

        public IResultsSummaryFactory ResultsSummaryFactory
        {
            get { return _resultsSummaryFactory; }
            private set { _resultsSummaryFactory = value; }
        }

        public ISettingsMiscWrapper SettingsMiscWrapper
        {
            get { return _settingsMiscWrapper; }
            private set { _settingsMiscWrapper = value; }
        }

        public IUniqueLayoutDisplayGenerator UniqueLayoutDisplayGenerator
        {
            get { return _uniqueLayoutDisplayGenerator; }
            private set { _uniqueLayoutDisplayGenerator = value; }
        }

        public OptimizationRenderSettingsGeneralFactory OptimizationRenderSettingsGeneralFactory
        {
            get { return _optimizationRenderSettingsGeneralFactory; }
            private set { _optimizationRenderSettingsGeneralFactory = value; }
        }

        public SheetPanelEdgingRendererFactory SheetPanelEdgingRendererFactory
        {
            get { return _sheetPanelEdgingRendererFactory; }
            private set { _sheetPanelEdgingRendererFactory = value; }
        }

        /// <summary>
        /// Unlike most properties here this setter is public, so any code holding the object can
        /// swap the renderer factory. Every later reader, including other report sections sharing
        /// this instance, then gets the new one.
        /// </summary>
        public SheetPanelRendererFactory SheetPanelRendererFactory
        {
            get { return _sheetPanelRendererFactory; }
            set { _sheetPanelRendererFactory = value; }
        }

        /// <summary>
        /// Public setter as well: replacing the rect factory here changes it for every later reader
        /// of this shared instance.
        /// </summary>
        public RenderRectFactory RenderRectFactory
        {
            get { return _renderRectFactory; }
            set { _renderRectFactory = value; }
        }

        /// <summary>
        /// Public setter: a replacement panels factory is seen by every report section that reads
        /// this property afterwards.
        /// </summary>
        public SheetPanelsFactory SheetPanelsFactory
        {
            get { return _sheetPanelsFactory; }
            set { _sheetPanelsFactory = value; }
        }

        public PanelLabelTextDeterminer PanelLabelTextDeterminer
        {
            get { return _panelLabelTextDeterminer; }
            private set { _panelLabelTextDeterminer = value; }
        }

        public ISettingsTax SettingsTax
        {
            get { return _settingsTax; }
            private set { _settingsTax = value; }
        }

        public ISettingsCompany SettingsCompany
        {
            get { return _settingsCompany; }
            private set { _settingsCompany = value; }
        }

        public ISettingsUser SettingsUser
        {
            get { return _settingsUser; }
            private set { _settingsUser = value; }
        }

        public ISettingsLocalization SettingsLocalization
        {
            get { return _settingsLocalization; }
            private set { _settingsLocalization = value; }
        }

        public INoDataTableBuilder NoDataTableBuilder
        {
            get { return _noDataTableBuilder; }
            private set { _noDataTableBuilder = value; }
        }

        public ILorlaLiaEnvironment LorlaLiaEnvironment
        {
            get { return _lorlaLiaEnvironment; }
            private set { _lorlaLiaEnvironment = value; }
        }

        public IPdfCellExtensions PdfCellExtensions
        {
            get { return _pdfCellExtensions; }
            private set { _pdfCellExtensions = value; }
        }

        public ILorlaLiaDateTime LorlaLiaDateTime
        {
            get { return _lorlaLiaDateTime; }
            private set { _lorlaLiaDateTime = value; }
        }

        public IReportCompanyLogoGenerator ReportCompanyLogoGenerator
        {
            get { return _reportCompanyLogoGenerator; }
            private set { _reportCompanyLogoGenerator = value; }
        }

        public IBaseFontFactory BaseFontFactory
        {
            get { return _baseFontFactory; }
            private set { _baseFontFactory = value; }
        }

        public IThreeOfNineFontFactory ThreeOfNineFontFactory
        {
            get { return _threeOfNineFontFactory; }
            private set { _threeOfNineFontFactory = value; }
        }

        /// <summary>
        /// Has no setter and is backed by the readonly field, so the terms and conditions settings
        /// cannot be swapped after construction.
        /// </summary>
        public ISettingsTermsAndConditions SettingsTermsAndConditions
        {
            get { return _settingsTermsAndConditions; }
        }
    }
}
