/*
 * Turns one sheet's placed demand pieces, as the optimization engine reports them, into panels.
 * Each piece's corners are read by index and shifted by the sheet's left and top trim. The piece
 * is then matched back to its input piece through the external ID and built by the panel factory.
 * The panel is added both to the sheet's panel list and to the returned list.
 */
using System.Collections.Generic;
using System.Linq;

using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Optimize
{
    public class RawOptimizerSheetService : IRawOptimizerSheetService
    {
        readonly optimal2dx.Optimization2DX optimization2Dx;
        readonly OptimizedPanelFactory optimizedPanelFactory;

        public RawOptimizerSheetService(IOptimization2DxWrapper optimization2DxWrapper, OptimizedPanelFactory optimizedPanelFactory)
        {
            this.optimizedPanelFactory = optimizedPanelFactory;
            optimization2Dx = optimization2DxWrapper.Optimization2Dx;
        }

        public IEnumerable<IOptimizedPanel> CreatePiecesForNewSheet(int sheetIndex, IOptimizedSheet newSheet, IOptimizationInputPieces piecesToOptimize, int drawingPrintPieceSymbolOption)
        {
            var result = new List<IOptimizedPanel>();

            int type, numberPieces;
            // Only the piece count is used; the repository index and external ID both land in the
            // discarded type variable.
            optimization2Dx.NumberOfUtilizedDemandPieces(sheetIndex,
                                                         out numberPieces,
                                                         out type,
                                                         out type);
            for (var pieceIndex = 0; pieceIndex < numberPieces; pieceIndex++)
            {
                int sheetIndex1, sheetIndex2, sheetIndex3, sheetIndex4, extPieceId, rotated, idForInputListRotationState;
                // Engine corners map as TopX to sheetIndex4, TopY to sheetIndex3, BottomX to
                // sheetIndex2 and BottomY to sheetIndex1; the last output, DemandExternalID,
                // becomes extPieceId.
                optimization2Dx.GetUtilizedDemandPiece(sheetIndex,
                                                       pieceIndex,
                                                       out sheetIndex4,
                                                       out sheetIndex3,
                                                       out sheetIndex2,
                                                       out sheetIndex1,
                                                       out rotated,
                                                       out type,
                                                       out type,
                                                       out idForInputListRotationState,
                                                       out extPieceId);

                // Y values get the Left trim and X values get the Top trim, on both corners; for
                // example, a TopY of 500 with a converted Left trim of 20 becomes 520.
                sheetIndex3 += newSheet.Trim.Left.ConvertToTwoPrecisionInt();
                sheetIndex4 += newSheet.Trim.Top.ConvertToTwoPrecisionInt();

                sheetIndex1 += newSheet.Trim.Left.ConvertToTwoPrecisionInt();
                sheetIndex2 += newSheet.Trim.Top.ConvertToTwoPrecisionInt();

                lock (piecesToOptimize)
                {
                    // extPieceId is used as a zero-based position in piecesToOptimize, so it must
                    // be below the collection's count or ElementAt throws.
                    var inputPiece = piecesToOptimize.ElementAt(extPieceId);
                    var optimizedPanel = optimizedPanelFactory.Create(inputPiece, sheetIndex3, sheetIndex4, sheetIndex1, sheetIndex2, LorlaLiaConversion.ToBoolean(rotated), inputPiece.Name);

                    newSheet.Panels.Add(optimizedPanel);
                    result.Add(optimizedPanel);
                }
            }
            return result;
        }
    }
}
