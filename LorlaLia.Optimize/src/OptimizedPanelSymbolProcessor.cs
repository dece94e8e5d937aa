/*
 * Gives each distinct panel a symbol number, so panels with the same signature share one number.
 * The signature generator decides what counts as the same. The next free number lives in the
 * processor and starts at startIndex. The signature-to-number map is passed in by the caller, so
 * numbers already in it are reused as they stand.
 */
namespace LorlaLia.Optimize
{
    using global::Optimize.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedPanelSymbolProcessor : IOptimizedPanelSymbolProcessor
    {
        private readonly IPanelSignatureGenerator panelSignatureGenerator;
        /// <summary>
        /// The next number to hand out. It only grows, by one for each new signature.
        /// </summary>
        private int symbolIndex;

        public OptimizedPanelSymbolProcessor(IPanelSignatureGenerator panelSignatureGenerator, int startIndex)
        {
            this.panelSignatureGenerator = panelSignatureGenerator;
            symbolIndex = startIndex;
        }

        /// <summary>
        /// With startIndex 1 and panels whose signatures come in as A, B, A, the symbols are 1, 2,
        /// 1. Marking comes before the lookup, so the indexer below always finds the key.
        /// </summary>
        public void ProcessItem(IOptimizedPanel panel, IProcessedSymbolIndexes processedSymbolIndexes)
        {
            var panelSignature = panelSignatureGenerator.Generate(panel);

            if (!IsPanelAlreadyProcessed(panelSignature, processedSymbolIndexes))
            {
                MarkPanelAsProcessed(panelSignature, processedSymbolIndexes);
            }

            SetSymbolOnPanel(panel, processedSymbolIndexes[panelSignature]);
        }

        private bool IsPanelAlreadyProcessed(string panelSignature, IProcessedSymbolIndexes processedSymbolIndexes)
        {
            return processedSymbolIndexes.ContainsKey(panelSignature);
        }

        private void MarkPanelAsProcessed(string panelSignature, IProcessedSymbolIndexes processedSymbolIndexes)
        {
            processedSymbolIndexes.Add(panelSignature, symbolIndex);
            symbolIndex++;
        }

        /// <summary>
        /// The same number goes on the panel and on the input piece it came from, so the two stay
        /// matched.
        /// </summary>
        private static void SetSymbolOnPanel(IOptimizedPanel panel, int symbol)
        {
            panel.SetSymbols(symbol);
            panel.LinkedOptimizationInputPiece.SetSymbols(symbol);
        }
    }
}
