/*
 * Gives each panel a label number keyed by a signature string. The first panel with a new
 * signature takes the current counter value and the counter moves on, while later panels with the
 * same signature reuse the stored number. The counter lives here, but the signature-to-number map
 * is passed in, so the caller decides when numbering starts over.
 */
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelSymbolProcessor : IOptimizedPanelSymbolProcessor
    {
        readonly IPanelSignatureGenerator _panelSignatureGenerator;
        /// <summary>
        /// Next number to hand out; it only grows, even when the caller clears the map.
        /// </summary>
        int _symbolIndex;

        public OptimizedPanelSymbolProcessor(IPanelSignatureGenerator panelSignatureGenerator, int startIndex)
        {
            _panelSignatureGenerator = panelSignatureGenerator;
            _symbolIndex = startIndex;
        }

        public void ProcessItem(IOptimizedPanel panel, IProcessedSymbolIndexes processedSymbolIndexes)
        {
            var signatureKey = _panelSignatureGenerator.Generate(panel);

            if (!HasKey(signatureKey, processedSymbolIndexes))
            {
                processedSymbolIndexes.Add(signatureKey, _symbolIndex);
                _symbolIndex++;
            }

            // Example with start 1 and signatures A, B, A: the panels get 1, 2, 1, and each number
            // goes on both the panel and its linked input piece.
            SetSymbolIndexesToPanel(panel, processedSymbolIndexes[signatureKey]);
        }

        bool HasKey(string skey, IProcessedSymbolIndexes processedSymbolIndexes)
        {
            return processedSymbolIndexes.ContainsKey(skey);
        }

        static void SetSymbolIndexesToPanel(IOptimizedPanel panelTemp, int symbolIndex1)
        {
            panelTemp.SetSymbols(symbolIndex1);
            panelTemp.LinkedOptimizationInputPiece.SetSymbols(symbolIndex1);
        }
    }
}
