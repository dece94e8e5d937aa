/*
 * Signature built from the position's LargerDimension followed by SmallerDimension, instead of
 * height and width.
 */
namespace LorlaLia.Optimize
{
    using LorlaLia.Optimize.Interfaces;

    public class PanelRelativeDimensionSignatureGenerator : IPanelSignatureGenerator
    {
        public string Generate(IOptimizedPanel panelTemp)
        {
            return $"{panelTemp.Position?.LargerDimension}" + 
                   $"{panelTemp.Position?.SmallerDimension}";
        }
    }
}
