/*
 * Builds the optimized-sheet object for a sheet the 2D optimizer used. The optimizer first reports
 * which repository piece and source item that used sheet came from. The source item number then
 * picks the matching entry in the supplied sheet sizes. The sheet factory combines that entry with
 * the grain, material and blade-thickness settings.
 */
namespace LorlaLia.Optimize {
  using System.Linq;
  using LorlaLia.Optimize.Interfaces;
  using optimal2dx;

  public class CoreOptimizerPieceFactory : ICoreOptimizerPieceFactory {
    private readonly Optimization2DX                   core;
    private readonly IOptimizedSheetFactory            optimizedSheetFactory;

    public CoreOptimizerPieceFactory(IOptimization2DxWrapper optimization2DxWrapper,
      IOptimizedSheetFactory optimizedSheetFactory) {
      core = optimization2DxWrapper.Optimization2Dx;
      this.optimizedSheetFactory = optimizedSheetFactory;
    }

    public IOptimizedSheet CreateOptimizedSheet(int sheetIndex, bool hasGrain, ISheetSizes sheetSizes,
      string materialUid, bool overrideBladeThickness, double materialBladeThickness) {

      int sheetNameID, sourceItemNumber;
      // Maps the used sheet at sheetIndex to its repository piece id and to the source item it was
      // created from.
      core.GetUtilizedRepositoryPiece(sheetIndex, out sheetNameID, out sourceItemNumber);

      int length, width, repeatCode, isMachined, priority, dual, approved, routings, repositorySourceItemNumber;
      core.GetRepositoryPiece(sheetNameID, out length, out width, out repeatCode, out isMachined, out priority,
        out dual, out approved, out routings, out repositorySourceItemNumber);

      // The source item number is a zero-based position in sheetSizes, so a value outside
      // 0..Count-1 makes ElementAt throw.
      var sheetSize = sheetSizes.ElementAt(sourceItemNumber);
      var optimizedSheet = optimizedSheetFactory.Create(hasGrain, sheetSize, materialUid, materialBladeThickness,
        overrideBladeThickness);

      return optimizedSheet;
    }
  }
}
