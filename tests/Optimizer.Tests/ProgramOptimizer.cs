using Infrastructure.Tests;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.Optimizer.OptimizedSheetLayoutDescriptionGenerators;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace Optimizer.Tests
{
    /// <summary>
    /// The program's optimizer over the optimal2dx engine stand-in, joined by hand from the classes
    /// the Optimize module registers; the grooving, holes and exception handler it is handed are fakes.
    /// </summary>
    public static class ProgramOptimizer
    {
        public static IProcessedJobResultsHolder Optimize(IGeneratedItems items, MaterialsGroup materials, SheetMaterials sheets,
            ConvertMeasurementToText text, ISettingsOptimizer settings, ILorlaLiaEnvironment environment,
            ISettingsLocalization localization, IInputItemPanelSettings panelSettings, IJob job)
        {
            var engine = new Optimization2DxWrapper();
            var positions = new OptimizedPositionFactory(text);
            var cuts = new CutFactory();
            var panels = new OptimizedPanelFactory(new OptimizedPanelEdgingFactory(),
                new OptimizedPanelGroovingFactory(new Fake<IGroovingFactory>().Object),
                new OptimizedPanelHolesFactory(new Fake<IHolesFactory>().Object), positions, localization, text, job);
            var coreOptimizerFactory = new CoreOptimizerFactory(
                new CoreOptimizerRepositorySheetsSetup(engine),
                new CoreOptimizerInputPiecesSetup(engine, new PieceRotation()),
                new CoreOptimizerPieceFactory(engine, new OptimizedSheetFactory(new UsedEdgingUidGenerator(), positions)),
                engine,
                new RawOptimizerSheetService(engine, panels),
                new RawOptimizerCutService(engine, cuts, new MultiStageDirectionZeroTrimHandler(engine, cuts), new MultiStageDirectionOneTrimHandler(engine)),
                new RawOptimizerWastePiecesService(engine),
                new Optimal2DxSettings(job),
                new CoreOptimizerSettingsSetup(engine, environment),
                new OptimizedSheetsFactory(),
                new OptimizationForMaterialsResultsFactory(),
                settings,
                new Fake<IExceptionHandler>().Object,
                localization,
                panelSettings);
            var layoutDescription = new OptimizedSheetLayoutDescriptionGenerator(new OptimizedPanelUniqueKeyGenerator(settings));
            var uniqueSheets = new UniqueOptimizedSheetsFactory(layoutDescription, sheets, cuts, new OptimizedSheetUniqueKeyGenerator(layoutDescription), positions);
            var symbols = new OptimizedPartSymbolNumberAssigner(new OptimizedPartSymbolNumberAssignerForSheet(
                new PanelSignatureGeneratorAbstractFactory(), new OptimizedPartSymbolProcessFactory()));
            var sheetSizes = new SheetSizesFactory(settings, environment);
            var runner = new OptimizePiecesRunner(new LorlaLia.Domain.Optimizer.Optimizer(symbols, coreOptimizerFactory, uniqueSheets,
                settings, environment), sheetSizes);
            var subSizes = new OptimizeSubSizes(new OptimizeSubSheetFinder(runner, new SheetSizeFactory()), sheetSizes, new SheetSubsizeValidator());

            return new OptimizeGeneratedItems(new OptimizationPiecesFactory(new OptimizationPieceRotation(), panelSettings),
                new OptimizationResultsHolderFactory(materials, uniqueSheets, new ProcessedJobResultsCharges(job)),
                new OptimizationResultsForMaterial(materials, runner, sheetSizes, subSizes),
                sheets, localization).OptimizeInputPieces(items);
        }
    }
}
