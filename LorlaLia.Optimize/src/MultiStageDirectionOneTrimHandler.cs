/*
 * Adds a cut along each trimmed edge of a sheet, reading the blade width from the shared
 * Optimization2DX engine. Top and bottom cuts span the full sheet width and are added first. Left
 * and right cuts then run only between the top and bottom trim lines. An edge whose trim is zero
 * or less gets no cut.
 */
using optimal2dx;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class MultiStageDirectionOneTrimHandler
    {
        readonly IOptimization2DX optimization2Dx;

        public MultiStageDirectionOneTrimHandler(IOptimization2DxWrapper optimization2DxWrapper)
        {
            optimization2Dx = optimization2DxWrapper.Optimization2Dx;
        }

        public void HandleMultiStageDirectionOneTrim(IOptimizedSheet newSheet)
        {
            if (newSheet.Trim.Top > 0)
            {
                // BladeWidth is stored in hundredths, and ConvertToDouble turns 320 into 3.2, so a
                // top trim of 10 places this cut at 6.8 across the full width.
                newSheet.Cuts.Add(new Cut(0.0, (newSheet.Trim.Top - optimization2Dx.BladeWidth.ConvertToDouble()), newSheet.Position.Width, newSheet.Trim.Top - optimization2Dx.BladeWidth.ConvertToDouble()
                    , optimization2Dx.BladeWidth < newSheet.Trim.Top ? optimization2Dx.BladeWidth : newSheet.Trim.Top));

            }


            if (newSheet.Trim.Bottom > 0)
            {
                // The bottom cut sits on the trim line itself, with no blade width subtracted.
                newSheet.Cuts.Add(new Cut(0.0, newSheet.Position.Height - newSheet.Trim.Bottom, newSheet.Position.Width, newSheet.Position.Height - newSheet.Trim.Bottom,
                    optimization2Dx.BladeWidth < newSheet.Trim.Bottom ? optimization2Dx.BladeWidth : newSheet.Trim.Bottom));

            }


            if (newSheet.Trim.Left > 0)
            {
                newSheet.Cuts.Add(new Cut(newSheet.Trim.Left - optimization2Dx.BladeWidth.ConvertToDouble(), newSheet.Trim.Top, newSheet.Trim.Left - optimization2Dx.BladeWidth.ConvertToDouble(), newSheet.Position.Height - newSheet.Trim.Bottom,
                    optimization2Dx.BladeWidth < newSheet.Trim.Left ? optimization2Dx.BladeWidth : newSheet.Trim.Left));

            }


            if (newSheet.Trim.Right > 0)
            {
                newSheet.Cuts.Add(new Cut(newSheet.Position.Width - newSheet.Trim.Right, newSheet.Trim.Top, newSheet.Position.Width - newSheet.Trim.Right, newSheet.Position.Height - newSheet.Trim.Bottom,
                    optimization2Dx.BladeWidth < newSheet.Trim.Right ? optimization2Dx.BladeWidth : newSheet.Trim.Right));
            }
        }
    }
}
