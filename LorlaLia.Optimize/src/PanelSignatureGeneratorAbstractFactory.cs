/*
 * Picks a signature generator by grain: actual dimensions when the material has grain, and
 * relative dimensions otherwise.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class PanelSignatureGeneratorAbstractFactory
    {
        public IPanelSignatureGenerator Create(bool hasGrain)
        {
            return hasGrain ? (IPanelSignatureGenerator)new PanelActualDimensionSignatureGenerator() : new PanelRelativeDimensionSignatureGenerator();
        }
    }
}
