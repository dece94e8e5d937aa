/*
 * Loads the available sheet sizes into the 2D optimizer's repository, one repository piece for
 * each unit of quantity. From resets a running slot index and sets the piece count from the total
 * quantity. It then writes the pieces in sheet order at consecutive slots starting at 0.
 */
namespace LorlaLia.Optimize {
  using System.Linq;
  using LorlaLia.Optimize.Interfaces;
  using optimal2dx;

  public class CoreOptimizerRepositorySheetsSetup : ICoreOptimizerRepositorySheetsSetup {
    private readonly Optimization2DX core;
    /// <summary>
    /// Next repository slot to write; it is shared across all sheet sizes in one From call and
    /// reset at its start.
    /// </summary>
    private int index;

    public CoreOptimizerRepositorySheetsSetup(IOptimization2DxWrapper optimization2DxWrapper) {
      core = optimization2DxWrapper.Optimization2Dx;
    }

    public void From(ISheetSizes availableSheets) {
      SetInitialValues();
      SetNumberOfRepositoryPieces(availableSheets);

      for (var sheetIndex = 0; sheetIndex < availableSheets.Count(); sheetIndex++) {
        SetRepositoryProperetiesFor(availableSheets.ElementAt(sheetIndex), sheetIndex);
      }
    }

    private void SetNumberOfRepositoryPieces(ISheetSizes availableSheets) {
      var totalQuantity = availableSheets.GetTotalQuantities();
      core.NumberOfRepositoryPieces = totalQuantity;
    }

    private void SetInitialValues() {
      index = 0;
    }

    private void SetRepositoryProperetiesFor(ISheetSize availableSheetSize, int sheetIndex) {
      // Example: sizes with quantities 2 and 3 fill slots 0–1 with sheetIndex 0 and slots 2–4 with
      // sheetIndex 1; lengths and widths first pass through ConvertToTwoPrecisionInt.
      for (var quantityIndex = 0; quantityIndex < availableSheetSize.Quantity; quantityIndex++) {
        core.SetRepositoryPiece(index,
          availableSheetSize.TrimmedLength.ConvertToTwoPrecisionInt(),
          availableSheetSize.TrimmedWidth.ConvertToTwoPrecisionInt(),
          0,
          0,
          0,
          0,
          sheetIndex,
          availableSheetSize.Priority,
          availableSheetSize.NoHoles);

        IncreaseIndex();
      }
    }

    private void IncreaseIndex() {
      index++;
    }
  }
}
