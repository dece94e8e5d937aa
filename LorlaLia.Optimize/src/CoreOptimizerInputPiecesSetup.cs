namespace LorlaLia.Optimize {
  using System.Linq;
  using LorlaLia.Optimize.Interfaces;
  using optimal2dx;

  public class CoreOptimizerInputPiecesSetup : ICoreOptimizerInputPiecesSetup {
    private readonly Optimization2DX core;
    private readonly IPieceRotation pieceRotation;
    private int index;

    public CoreOptimizerInputPiecesSetup(IOptimization2DxWrapper optimization2DxWrapper, IPieceRotation pieceRotation) {
      core = optimization2DxWrapper.Optimization2Dx;
      this.pieceRotation = pieceRotation;
    }

    /// <summary>
    /// Each unit of quantity becomes its own demand piece. Its external id is the piece's
    /// position in piecesToOptimize, which is how the placed pieces are matched back.
    /// </summary>
    public void From(IOptimizationInputPieces piecesToOptimize, bool sheetHasGrain) {
      index = 0;
      core.NumberOfDemandPieces = piecesToOptimize.GetNumberOfInputPieces();

      for (var pieceIndex = 0; pieceIndex < piecesToOptimize.Count(); pieceIndex++) {
        SetDemandProperetiesFor(piecesToOptimize.ElementAt(pieceIndex), pieceIndex, sheetHasGrain);
      }
    }

    private void SetDemandProperetiesFor(IOptimizationInputPiece piece, int pieceIndex, bool sheetHasGrain) {
      var canRotate = pieceRotation.DetermineWhetherPieceCanRotate(piece.OverrideMaterialGrainRotation, sheetHasGrain);
      for (var quantityIndex = 0; quantityIndex < piece.Quantity; quantityIndex++) {
        core.SetDemandPiece(index,
          piece.Length.ConvertToTwoPrecisionInt(),
          piece.Width.ConvertToTwoPrecisionInt(),
          (int)canRotate,
          pieceIndex,
          piece.Priority);

        index++;
      }
    }
  }
}
