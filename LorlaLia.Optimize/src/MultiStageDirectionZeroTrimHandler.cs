/*
 * Adds a cut along each trimmed edge of a sheet, in the opposite order to the direction-one
 * handler. Left and right cuts span the full sheet height. Top and bottom cuts then run only
 * between the left and right trim lines. The blade width comes from the shared Optimization2DX
 * engine in hundredths and is converted to sheet units for positions. An edge whose trim is zero
 * or less gets no cut.
 */
using optimal2dx;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class MultiStageDirectionZeroTrimHandler
    {
        readonly CutFactory cutFactory;
        readonly Optimization2DX optimization2Dx;

        public MultiStageDirectionZeroTrimHandler(IOptimization2DxWrapper optimization2DxWrapper, CutFactory cutFactory)
        {
            this.cutFactory = cutFactory;
            optimization2Dx = optimization2DxWrapper.Optimization2Dx;
        }

        public void HandleMultiStageDirectionZeroTrim(IOptimizedSheet newSheet)
        {
            if (newSheet.Trim.Left > 0)
            {
                // For example, Trim.Left 15 and BladeWidth 320 put a vertical cut at x 11.8,
                // running from y 0 to the sheet height.
                var cut = cutFactory.Create(
                    newSheet.Trim.Left - optimization2Dx.BladeWidth.ConvertToDouble(),
                    0.0,
                    newSheet.Trim.Left - optimization2Dx.BladeWidth.ConvertToDouble(),
                    newSheet.Position.Height,
                    optimization2Dx.BladeWidth < newSheet.Trim.Left ? optimization2Dx.BladeWidth : newSheet.Trim.Left);

                newSheet.Cuts.Add(cut);
            }


            if (newSheet.Trim.Right > 0)
            {
                newSheet.Cuts.Add(new Cut(newSheet.Position.Width - newSheet.Trim.Right, 0.0, newSheet.Position.Width - newSheet.Trim.Right, newSheet.Position.Height, optimization2Dx.BladeWidth < newSheet.Trim.Right ? optimization2Dx.BladeWidth : newSheet.Trim.Right));

            }


            if (newSheet.Trim.Top > 0)
            {
                // Starting at Trim.Left and ending at Width minus Trim.Right keeps this cut
                // between the left and right trim cuts.
                newSheet.Cuts.Add(new Cut(newSheet.Trim.Left, (newSheet.Trim.Top - optimization2Dx.BladeWidth.ConvertToDouble()), newSheet.Position.Width - newSheet.Trim.Right, newSheet.Trim.Top - optimization2Dx.BladeWidth.ConvertToDouble()
                    , optimization2Dx.BladeWidth < newSheet.Trim.Top ? optimization2Dx.BladeWidth : newSheet.Trim.Top));

            }


            if (newSheet.Trim.Bottom > 0)
            {
                newSheet.Cuts.Add(new Cut(newSheet.Trim.Left, newSheet.Position.Height - newSheet.Trim.Bottom, newSheet.Position.Width - newSheet.Trim.Right, newSheet.Position.Height - newSheet.Trim.Bottom,
                    optimization2Dx.BladeWidth < newSheet.Trim.Bottom ? optimization2Dx.BladeWidth : newSheet.Trim.Bottom));


            }
        }
    }
}
