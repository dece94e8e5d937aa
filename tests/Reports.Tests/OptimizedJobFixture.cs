using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.FileSystem;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.FontFactories;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;

namespace Reports.Tests
{
    /// <summary>
    /// A real optimized job for the report tests, joined as the program joins it: an oak and a pine
    /// sheet and a white edging in the materials library, four oak doors edged on both long sides
    /// and three pine shelves, optimised through the domain optimizer and the core optimizer over
    /// the engine stand-in, and the report details the program hands every plug-in, holding that
    /// job and its results. The report classes, the text converter and the render factories are
    /// the program's own; every other service is a fake that a test can answer through FakeOf.
    /// The fonts are loaded from a folder without font files, so each is Helvetica. The footer
    /// builder is a fake too: the real one stops at the hidden text direction (see ReportTests).
    /// </summary>
    public class OptimizedJobFixture
    {
        public const double Blade = 4;

        // The core optimizer drives one engine for the whole program, so one job is optimised at a
        // time while the test classes build their fixtures side by side.
        private static readonly object OneOptimizationAtATime = new object();

        private readonly Dictionary<Type, object> _fakes = new Dictionary<Type, object>();
        private readonly ISettingsLocalization _localization;
        private readonly IInputItemPanelSettings _panelSettings;
        private readonly UIDFactory _uidFactory = new UIDFactory();
        private readonly SheetMaterials _sheets;
        private readonly GeneratedPanelItemFactory _panelFactory;

        static OptimizedJobFixture()
        {
            PresentationCoreShim.Install();
        }

        public OptimizedJobFixture()
        {
            _localization = FakeOf<ISettingsLocalization>().Object;
            _panelSettings = FakeOf<IInputItemPanelSettings>().Object;
            FakeOf<ISettingsOptimizer>().On("BladeWidth", Blade).On("OptimizationLevel", LorlaLia.Settings.Interfaces.OptimizationLevels.Good).On("OptimizationNoStages", 3)
                .On("SheetTrimTop", 10.0).On("SheetTrimLeft", 10.0).On("SheetTrimBottom", 10.0).On("SheetTrimRight", 10.0);
            Job = FakeOf<IJob>().On("Charges", FakeOf<IJobCharges>().Object);
            var converter = new MeasurementConverter(_localization);
            var calculator = new MaterialValueCalculator();
            Text = new ConvertMeasurementToText(_localization, converter);
            _sheets = new SheetMaterials(Text, _localization, calculator);
            var edgingFactory = new EdgingMaterialFactory(Text, converter, _uidFactory, new UniqueMaterialNameGenerator<IEdgingMaterial>());
            var edgings = new EdgingMaterials(edgingFactory);
            var hardwareNames = new UniqueMaterialNameGenerator<IHardwareMaterial>();
            Materials = new MaterialsGroup(_sheets, edgings, new HardwareMaterials(new HardwareMaterialFactory(_uidFactory, hardwareNames), hardwareNames));
            // The "please select" placeholder names itself from the hidden string table; here it
            // stands in without a name (see the optimizer tests).
            var selectMaterial = FakeOf<ISelectMaterial>().On("UID", Guid.Empty.ToString()).Object;
            _panelFactory = new GeneratedPanelItemFactory(edgings, _sheets, _uidFactory, new NotSelectedEdgingMaterial(), selectMaterial, _panelSettings);

            var sheetFactory = new SheetMaterialFactory(Text, _uidFactory, SheetSizes(), _localization, calculator);
            Oak = AddSheet(sheetFactory, "Oak", true);
            Pine = AddSheet(sheetFactory, "Pine", false);
            Edging = edgingFactory.Create();
            Edging.Name = "White ABS";
            edgings.Add(Edging.UID, Edging);
            Items.Add(_panelFactory.Create(Oak.UID, Edging.UID, Edging.UID, "", "", 800, 596, 800, 596, 4, "door", "", "Door",
                CanRotateOptions.No, "", "", "", "", "", "", "", "", null));
            Items.Add(_panelFactory.Create(Pine.UID, "", "", "", "", 1000, 300, 1000, 300, 3, "shelf", "", "Shelf",
                CanRotateOptions.Yes, "", "", "", "", "", "", "", "", null));
            lock (OneOptimizationAtATime)
            {
                Results = Optimize();
            }

            Details = NewDetails();
        }

        public Fake<IJob> Job { get; }

        public ConvertMeasurementToText Text { get; }

        public MaterialsGroup Materials { get; }

        public ISheetMaterial Oak { get; }

        public ISheetMaterial Pine { get; }

        public IEdgingMaterial Edging { get; }

        public GeneratedItems Items { get; } = new GeneratedItems();

        public IProcessedJobResultsHolder Results { get; }

        public IReportDetails Details { get; }

        /// <summary>
        /// The one fake of a service, made on first use; the details hold it, so answers a test adds
        /// later are what the report reads.
        /// </summary>
        public Fake<T> FakeOf<T>()
        {
            object fake;
            if (!_fakes.TryGetValue(typeof(T), out fake))
            {
                _fakes[typeof(T)] = fake = new Fake<T>();
            }

            return (Fake<T>)fake;
        }

        private ISheetMaterial AddSheet(SheetMaterialFactory factory, string name, bool hasGrain)
        {
            var sheet = factory.Create();
            sheet.Name = name;
            sheet.Thickness = 18;
            sheet.HasGrain = hasGrain;
            sheet.Size.SetLength(2440);
            sheet.Size.SetWidth(1220);
            _sheets.Add(sheet.UID, sheet);
            return sheet;
        }

        private SheetSizesFactory SheetSizes()
        {
            return new SheetSizesFactory(FakeOf<ISettingsOptimizer>().Object, FakeOf<ILorlaLiaEnvironment>().Object);
        }

        private IProcessedJobResultsHolder Optimize()
        {
            return Optimizer.Tests.ProgramOptimizer.Optimize(Items, Materials, _sheets, Text, FakeOf<ISettingsOptimizer>().Object,
                FakeOf<ILorlaLiaEnvironment>().Object, _localization, _panelSettings, Job.Object);
        }

        /// <summary>
        /// The report details over this job; the results reach them as the program hands them on,
        /// through the optimizer results event.
        /// </summary>
        private IReportDetails NewDetails()
        {
            var fileSystem = new LorlaLiaFileSystem();
            var baseFont = new LorlaLiaReportBaseFont();
            var arial = new ArialFontFactory(fileSystem, baseFont);
            var code2000 = new Code2000FontFactory(fileSystem, baseFont);
            var threeOfNine = new ThreeOfNineFontFactory(fileSystem, baseFont);
            var noFonts = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            arial.Load(noFonts);
            code2000.Load(noFonts);
            threeOfNine.Load(noFonts);
            var environment = FakeOf<ILorlaLiaEnvironment>().Object;
            var rightToLeft = new RightToLeftText();
            var phrases = new PhraseFactory(arial, code2000);
            var cells = new PdfCellFactory(phrases, rightToLeft);
            var cellExtensions = new PdfCellExtensions(rightToLeft);
            var edgingRenderers = new SheetPanelEdgingRendererFactory();
            var rects = new RenderRectFactory();
            var panelRenderers = new SheetPanelRendererFactory(edgingRenderers, new SheetPanelNameRendererFactory(), new SheetPanelDimensionRendererFactory(Text),
                new SheetPanelGroovingRendererFactory(), new SheetPanelHolesRendererFactory(), rects, environment);
            var sheetPanels = new SheetPanelsFactory(panelRenderers);
            var labels = new PanelLabelTextDeterminer();
            var events = new EventAggregator();
            var details = new ReportDetails(Job.Object, new PageSizeFactory(), new PageMarginFactory(), new ReportHeaderSectionBuilder(),
                FakeOf<IReportSectionFooterBuilder>().Object, rightToLeft, arial, phrases, new ParagraphFactory(), cells, new PdfTableFactory(),
                new OptimizationRenderFactory(sheetPanels, rects, labels, environment), FakeOf<IOptimizationRenderSettings>().Object,
                FakeOf<IEdgingDashPatterns>().Object, FakeOf<ISettingsOptimizer>().Object, FakeOf<IDashPatterns>().Object, Text, events,
                new ResultsSummaryEdgingTotalLengths(), FakeOf<IResultsSummaryFactory>().Object, FakeOf<ISettingsMiscWrapper>().Object,
                FakeOf<IUniqueLayoutDisplayGenerator>().Object,
                new OptimizationRenderSettingsGeneralFactory(FakeOf<ISettingsOptimizationRender>().Object, FakeOf<ISettingsOptimizer>().Object),
                edgingRenderers, panelRenderers, rects, sheetPanels, labels, FakeOf<ISettingsTax>().Object, FakeOf<ISettingsCompany>().Object,
                FakeOf<ISettingsUser>().Object, _localization, new NoDataTableBuilder(rightToLeft, arial), environment, cellExtensions,
                FakeOf<LorlaLia.DateTime.Interfaces.ILorlaLiaDateTime>().Object, FakeOf<IReportCompanyLogoGenerator>().Object,
                new BaseFontFactory(arial, code2000), threeOfNine, FakeOf<ISettingsTermsAndConditions>().Object);
            events.GetEvent<NotifyOptimizerResultsChanged>().Publish(Results);
            events.GetEvent<NotifyOptimizationSelectedLayoutChanged>().Publish(Results.UniqueOptimizedSheets.SortedOptimizedSheets.First());
            return details;
        }
    }
}
