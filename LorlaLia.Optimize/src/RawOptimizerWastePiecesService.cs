/*
 * Reads the waste pieces the optimization engine reports for one sheet: the count first, then each
 * waste piece's corner coordinates by index, alongside the sheet's Left and Top trims converted by
 * ConvertToTwoPrecisionInt.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class RawOptimizerWastePiecesService : IRawOptimizerWastePiecesService
    {
        readonly optimal2dx.Optimization2DX optimization2Dx;

        public RawOptimizerWastePiecesService(IOptimization2DxWrapper optimization2DxWrapper)
        {
            optimization2Dx = optimization2DxWrapper.Optimization2Dx;
        }
        
        public void CreateWastePiecesForNewSheet(int sheetIndex, IOptimizedSheet newSheet)
        {
            int dummy, numberOfWaste;

            // Only the count is kept; the repository index and external ID both go to dummy.
            optimization2Dx.NumberOfWastePieces(sheetIndex, 
                                                out numberOfWaste,
                                                out dummy,
                                                out dummy);

            for (int rawOptimizedWasteIndex = 0; rawOptimizedWasteIndex < numberOfWaste; rawOptimizedWasteIndex++)
            {
                int sheetIndex2, sheetIndex1, sheetIndex4, sheetIndex3;

                // Corners map as TopX to sheetIndex1, TopY to sheetIndex2, BottomX to sheetIndex4
                // and BottomY to sheetIndex3; the repository outputs reuse dummy.
                optimization2Dx.GetWastePiece(sheetIndex,
                                              rawOptimizedWasteIndex,
                                              out sheetIndex1,
                                              out sheetIndex2,
                                              out sheetIndex4,
                                              out sheetIndex3,
                                              out dummy,
                                              out dummy);

                // Each trim is converted once per corner, the same Left and Top pairing that
                // RawOptimizerSheetService adds to panel coordinates.
                var sheetSheetIndex1 = newSheet.Trim.Left.ConvertToTwoPrecisionInt();
                var sheetSheetIndex2 = newSheet.Trim.Top.ConvertToTwoPrecisionInt();

                var sheetSheetIndex3 = newSheet.Trim.Left.ConvertToTwoPrecisionInt();
                var sheetSheetIndex4 = newSheet.Trim.Top.ConvertToTwoPrecisionInt();
            }
        }
    }
}
