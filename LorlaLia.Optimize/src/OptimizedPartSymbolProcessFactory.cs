/*
 * Creates a symbol processor whose numbering starts at startIndex and uses the given signature
 * generator.
 */
namespace LorlaLia.Optimize
{
    using global::Optimize.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedPartSymbolProcessFactory : IOptimizedPartSymbolProcessFactory
    {
        public IOptimizedPanelSymbolProcessor Create(
            IPanelSignatureGenerator panelSignatureGenerator,
            int startIndex)
        {
            return new OptimizedPanelSymbolProcessor(panelSignatureGenerator, startIndex);
        }
    }
}
