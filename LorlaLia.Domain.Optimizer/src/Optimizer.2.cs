/*
 * Runs the layout optimization for one material and packages its outcome. Each call asks the
 * factory for a new core optimizer and runs it on the given pieces and sheet sizes. It passes the
 * resulting sheets to the symbol number assigner, then wraps the material, the sheets, the
 * placement flag and the settings in an OptimizerResultsForMaterial. The assigner, factories and
 * settings are held across calls, so every material run through one instance goes through the same
 * assigner.
 */
using Optimize.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
  public class Optimizer : IOptimizer
  {
    private readonly IOptimizedPartSymbolNumberAssigner _optimizedPartSymbolNumberAssigner;
    private readonly ICoreOptimizerFactory _coreOptimizerFactory;
    private readonly IUniqueOptimizedSheetsFactory _uniqueOptimizedSheetsFactory;
    private readonly ISettingsOptimizer _settingsOptimizer;

    public Optimizer(
      IOptimizedPartSymbolNumberAssigner optimizedPartSymbolNumberAssigner,
      ICoreOptimizerFactory coreOptimizerFactory,
      IUniqueOptimizedSheetsFactory uniqueOptimizedSheetsFactory,
      ISettingsOptimizer settingsOptimizer)
    {
      _settingsOptimizer = settingsOptimizer;
      _optimizedPartSymbolNumberAssigner = optimizedPartSymbolNumberAssigner;
      _coreOptimizerFactory = coreOptimizerFactory;
      _uniqueOptimizedSheetsFactory = uniqueOptimizedSheetsFactory;
    }

    public IOptimizerResultsForMaterial RunOptimizerForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSizes sheetSizesForMaterial, IOptimizedSheetMaterial material)
    {
      // A new core optimizer is created on each call, so no run reuses one left over from an
      // earlier material.
      ICoreOptimizer coreOptimizer = _coreOptimizerFactory.Create();
      IOptimizationForMaterialsResults optimizationForMaterialsResults = 
        coreOptimizer.RunOptimizerForMaterial(inputPiecesForMaterial, sheetSizesForMaterial, material);
      _optimizedPartSymbolNumberAssigner.Update(optimizationForMaterialsResults.OptimizedSheets);

      return new OptimizerResultsForMaterial(
        material,
        optimizationForMaterialsResults.OptimizedSheets,
        _uniqueOptimizedSheetsFactory,
        optimizationForMaterialsResults.AllPiecesWerePlanced,
        _settingsOptimizer);
    }

  }
}
