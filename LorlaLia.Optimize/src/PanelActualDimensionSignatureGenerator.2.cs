/*
 * Keys a panel by its placed height, then width, so a turned part of the same size gets a
 * different key; a missing position gives empty values.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class PanelActualDimensionSignatureGenerator : IPanelSignatureGenerator
    {
        public string Generate(IOptimizedPanel panelTemp)
        {
            return string.Format("L: {0} W: {1}", panelTemp.Position?.Height, panelTemp.Position?.Width);
        }
    }
}
