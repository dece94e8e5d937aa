using Autofac;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.Optimizer.OptimizedSheetLayoutDescriptionGenerators;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize.ContainerBindings
{
    /// <summary>
    /// The job's optimizer (034) over the core optimizer and its optimal2dx engine (060).
    /// </summary>
    public class OptimizeContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterJobOptimizer(builder);
            RegisterCoreOptimizer(builder);
        }

        private static void RegisterJobOptimizer(ContainerBuilder builder)
        {
            builder.RegisterType<OptimizeGeneratedItems>().As<IOptimizeGeneratedItems>().SingleInstance();
            builder.RegisterType<OptimizationPiecesFactory>().As<IOptimizationPiecesFactory>().SingleInstance();
            builder.RegisterType<OptimizationPieceRotation>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationResultsHolderFactory>().As<IOptimizationResultsHolderFactory>().SingleInstance();
            builder.RegisterType<OptimizationResultsForMaterial>().As<IOptimizationResultsForMaterial>().SingleInstance();
            builder.RegisterType<ProcessedJobResultsCharges>().As<IProcessedJobResultsCharges>().SingleInstance();
            builder.RegisterType<OptimizePiecesRunner>().As<IOptimizePiecesRunner>().SingleInstance();
            builder.RegisterType<Domain.Optimizer.Optimizer>().As<IOptimizer>().SingleInstance();
            builder.RegisterType<OptimizeSubSizes>().As<IOptimizeSubSizes>().SingleInstance();
            builder.RegisterType<OptimizeSubSheetFinder>().As<IOptimizeSubSheetFinder>().SingleInstance();
            builder.RegisterType<SheetSubsizeValidator>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizedSheetFactory>().As<IOptimizedSheetFactory>().SingleInstance();
            builder.RegisterType<UsedEdgingUidGenerator>().AsSelf().SingleInstance();

            builder.RegisterType<UniqueOptimizedSheetsFactory>().As<IUniqueOptimizedSheetsFactory>().SingleInstance();
            builder.RegisterType<OptimizedSheetUniqueKeyGenerator>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizedSheetLayoutDescriptionGenerator>().As<IOptimizedSheetLayoutDescriptionGenerator>().SingleInstance();
            builder.RegisterType<OptimizedPanelUniqueKeyGenerator>().AsSelf().SingleInstance();

            // The layout names the reports, the results tab (by class) and the processed job show.
            builder.RegisterType<UniqueLayoutDisplayGenerator>().AsSelf().As<IUniqueLayoutDisplayGenerator>().SingleInstance();
            builder.RegisterType<UniqueLayoutCountDisplayGenerator>().As<IUniqueLayoutCountDisplayGenerator>().SingleInstance();
            builder.RegisterType<UniqueLayoutCountOfTotalDisplayGenerator>().As<IUniqueLayoutCountOfTotalDisplayGenerator>().SingleInstance();
            builder.RegisterType<UniqueLayoutOccurancesDisplayGenerator>().As<IUniqueLayoutOccurancesDisplayGenerator>().SingleInstance();
            builder.RegisterType<UniqueOptimizedSheetDisplayNameFormatBGenerator>().As<IUniqueOptimizedSheetDisplayNameGenerator>().SingleInstance();
        }

        /// <summary>
        /// One engine wrapper, shared by the set-up steps and services of each run.
        /// </summary>
        private static void RegisterCoreOptimizer(ContainerBuilder builder)
        {
            builder.RegisterType<Optimization2DxWrapper>().As<IOptimization2DxWrapper>().SingleInstance();
            builder.RegisterType<CoreOptimizerFactory>().As<global::Optimize.Interfaces.ICoreOptimizerFactory>().SingleInstance();
            builder.RegisterType<CoreOptimizerRepositorySheetsSetup>().As<ICoreOptimizerRepositorySheetsSetup>().SingleInstance();
            builder.RegisterType<CoreOptimizerInputPiecesSetup>().As<ICoreOptimizerInputPiecesSetup>().SingleInstance();
            builder.RegisterType<CoreOptimizerPieceFactory>().As<ICoreOptimizerPieceFactory>().SingleInstance();
            builder.RegisterType<CoreOptimizerSettingsSetup>().As<ICoreOptimizerSettingsSetup>().SingleInstance();
            builder.RegisterType<PieceRotation>().As<IPieceRotation>().SingleInstance();
            builder.RegisterType<Optimal2DxSettings>().As<IOptimal2DxSettings>().SingleInstance();
            builder.RegisterType<RawOptimizerSheetService>().As<IRawOptimizerSheetService>().SingleInstance();
            builder.RegisterType<RawOptimizerCutService>().As<IRawOptimizerCutService>().SingleInstance();
            builder.RegisterType<RawOptimizerWastePiecesService>().As<IRawOptimizerWastePiecesService>().SingleInstance();
            builder.RegisterType<OptimizedSheetsFactory>().As<IOptimizedSheetsFactory>().SingleInstance();
            builder.RegisterType<OptimizationForMaterialsResultsFactory>().As<IOptimizationForMaterialsResultsFactory>().SingleInstance();
            builder.RegisterType<OptimizedPanelFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizedPanelEdgingFactory>().As<IOptimizedPanelEdgingFactory>().SingleInstance();
            builder.RegisterType<OptimizedPanelGroovingFactory>().As<IOptimizedPanelGroovingFactory>().SingleInstance();
            builder.RegisterType<OptimizedPanelHolesFactory>().As<IOptimizedPanelHolesFactory>().SingleInstance();
            builder.RegisterType<OptimizedPositionFactory>().As<IOptimizedPositionFactory>().SingleInstance();
            builder.RegisterType<CutFactory>().AsSelf().SingleInstance();
            builder.RegisterType<MultiStageDirectionZeroTrimHandler>().AsSelf().SingleInstance();
            builder.RegisterType<MultiStageDirectionOneTrimHandler>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizedPartSymbolNumberAssigner>().As<IOptimizedPartSymbolNumberAssigner>().SingleInstance();
            builder.RegisterType<OptimizedPartSymbolNumberAssignerForSheet>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizedPartSymbolProcessFactory>().As<IOptimizedPartSymbolProcessFactory>().SingleInstance();
            builder.RegisterType<PanelSignatureGeneratorAbstractFactory>().AsSelf().SingleInstance();
            builder.RegisterType<SheetSizeFactory>().As<ISheetSizeFactory>().SingleInstance();
            builder.RegisterType<SheetSizesFactory>().As<ISheetSizesFactory>().SingleInstance();
        }
    }
}
