/*
 * Runs the layout optimizer for one material and turns its raw output into per-material results.
 * Each call gets a core optimizer from the factory, assigns part symbol numbers to the sheets it
 * returns, and then wraps those sheets with the material, the unique-layout factory, the
 * placed-all flag, settings and environment.
 */
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
  {
    public class Optimizer : IOptimizer
      {
        private readonly IOptimizedPartSymbolNumberAssigner _optimizedPartSymbolNumberAssigner;
        private readonly ICoreOptimizerFactory _coreOptimizerFactory;
        private readonly IUniqueOptimizedSheetsFactory _uniqueOptimizedSheetsFactory;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public Optimizer(IOptimizedPartSymbolNumberAssigner optimizedPartSymbolNumberAssigner, ICoreOptimizerFactory coreOptimizerFactory, IUniqueOptimizedSheetsFactory uniqueOptimizedSheetsFactory, ISettingsOptimizer settingsOptimizer, ILorlaLiaEnvironment lorlaLiaEnvironment)
          {
            _settingsOptimizer = settingsOptimizer;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _optimizedPartSymbolNumberAssigner = optimizedPartSymbolNumberAssigner;
            _coreOptimizerFactory = coreOptimizerFactory;
            _uniqueOptimizedSheetsFactory = uniqueOptimizedSheetsFactory;
          }

        public IOptimizerResultsForMaterial RunOptimizerForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSizes sheetSizesForMaterial, IOptimizedSheetMaterial material)
          {
            // A core optimizer is created per call, so no instance is shared between runs for
            // different materials.
            var coreOptimizer = _coreOptimizerFactory.Create();
            var optimizedSheets = coreOptimizer.RunOptimizerForMaterial(inputPiecesForMaterial, sheetSizesForMaterial, material);
            // Runs before the results object is constructed, whose constructor groups these same
            // sheets into unique layouts.
            _optimizedPartSymbolNumberAssigner.Update(optimizedSheets.OptimizedSheets);
            var optimizedSheetsForMaterials = new OptimizerResultsForMaterial(material, optimizedSheets.OptimizedSheets, _uniqueOptimizedSheetsFactory, optimizedSheets.AllPiecesWerePlanced, _settingsOptimizer, _lorlaLiaEnvironment);
            return optimizedSheetsForMaterials;
          }
      }
  }
