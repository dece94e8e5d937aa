using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class RawOptimizerCutService : IRawOptimizerCutService
    {
        readonly optimal2dx.Optimization2DX optimization2Dx;
        readonly CutFactory cutFactory;
        readonly MultiStageDirectionZeroTrimHandler directionZeroTrimHandler;
        readonly MultiStageDirectionOneTrimHandler directionOneTrimHandler;

        public RawOptimizerCutService(IOptimization2DxWrapper optimization2DxWrapper, CutFactory cutFactory,
            MultiStageDirectionZeroTrimHandler directionZeroTrimHandler, MultiStageDirectionOneTrimHandler directionOneTrimHandler)
        {
            optimization2Dx = optimization2DxWrapper.Optimization2Dx;
            this.cutFactory = cutFactory;
            this.directionZeroTrimHandler = directionZeroTrimHandler;
            this.directionOneTrimHandler = directionOneTrimHandler;
        }

        /// <summary>
        /// Adds the trim cuts, then every cut the optimizer made on the sheet at sheetIndex. As for
        /// the pieces, the optimizer's X runs down the sheet and its Y across, within the trims.
        /// </summary>
        public void CreateCutsForNewSheet(int sheetIndex, IOptimizedSheet newSheet)
        {
            if (optimization2Dx.FirstDirectionMultiStages == 1)
            {
                directionOneTrimHandler.HandleMultiStageDirectionOneTrim(newSheet);
            }
            else
            {
                directionZeroTrimHandler.HandleMultiStageDirectionZeroTrim(newSheet);
            }

            int numberOfCuts, dummy;
            optimization2Dx.NumberOfCuttings(sheetIndex, out numberOfCuts, out dummy, out dummy);

            var trimLeft = newSheet.Trim.Left.ConvertToTwoPrecisionInt();
            var trimTop = newSheet.Trim.Top.ConvertToTwoPrecisionInt();
            for (var cutIndex = 0; cutIndex < numberOfCuts; cutIndex++)
            {
                int topX, topY, bottomX, bottomY, thickness;
                optimization2Dx.GetCut(sheetIndex, cutIndex, out topX, out topY, out bottomX, out bottomY,
                    out thickness, out dummy, out dummy);

                newSheet.Cuts.Add(cutFactory.Create(
                    (topY + trimLeft).ConvertToDouble(),
                    (topX + trimTop).ConvertToDouble(),
                    (bottomY + trimLeft).ConvertToDouble(),
                    (bottomX + trimTop).ConvertToDouble(),
                    thickness.ConvertToDouble()));
            }
        }
    }
}
