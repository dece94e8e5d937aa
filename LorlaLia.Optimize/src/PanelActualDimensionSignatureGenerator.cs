/*
 * Signature made by joining the position's Height and Width with no separator; a null Position
 * gives an empty string.
 */
namespace LorlaLia.Optimize
{
    using LorlaLia.Optimize.Interfaces;

    public class PanelActualDimensionSignatureGenerator : IPanelSignatureGenerator
    {
        public string Generate(IOptimizedPanel panelTemp)
        {
            return $"{panelTemp.Position?.Height}{panelTemp.Position?.Width}";
        }
    }
}
