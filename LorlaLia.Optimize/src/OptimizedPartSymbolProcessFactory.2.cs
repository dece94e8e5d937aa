/*
 * Returns a new processor on each call, so each one starts its own counter at startIndex and
 * shares no count with earlier processors.
 */
using Optimize.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPartSymbolProcessFactory : IOptimizedPartSymbolProcessFactory
    {
        public IOptimizedPanelSymbolProcessor Create(IPanelSignatureGenerator panelSignatureGenerator, int startIndex)
        {
            return new OptimizedPanelSymbolProcessor(panelSignatureGenerator, startIndex);
        }
    }
}
