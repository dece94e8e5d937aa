/*
 * Keys a panel by its larger and then smaller placed dimension, so the same size matches whether
 * or not it was rotated; a missing position gives empty values.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class PanelRelativeDimensionSignatureGenerator : IPanelSignatureGenerator
    {
        public string Generate(IOptimizedPanel panelTemp)
        {
            return string.Format("L: {0} W: {1}", panelTemp.Position?.LargerDimension, panelTemp.Position?.SmallerDimension);
        }
    }
}
