/*
 * Numbers the panels of one sheet so that panels of the same size share a number, counting from 1.
 * The sheet material's HasGrain flag is passed to the factory that picks the signature generator,
 * so grain decides whether orientation counts. A fresh processor is made for each sheet, which
 * restarts the counter. Panels are numbered in the order the sheet enumerates them.
 */
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPartSymbolNumberAssignerForSheet
    {
        /// <summary>
        /// First number on every sheet.
        /// </summary>
        const int SYMBOL_START_INDEX = 1;

        readonly PanelSignatureGeneratorAbstractFactory _panelSignatureGeneratorAbstractFactory;
        readonly IOptimizedPartSymbolProcessFactory _optimizedPartSymbolProcessFactory;
        readonly IProcessedSymbolIndexes _processedSymbolIndexes;

        public OptimizedPartSymbolNumberAssignerForSheet(
            PanelSignatureGeneratorAbstractFactory panelSignatureGeneratorAbstractFactory,
            IOptimizedPartSymbolProcessFactory optimizedPartSymbolProcessFactory)
        {
            _panelSignatureGeneratorAbstractFactory = panelSignatureGeneratorAbstractFactory;
            _optimizedPartSymbolProcessFactory = optimizedPartSymbolProcessFactory;
            _processedSymbolIndexes = new ProcessedSymbolIndexes();
        }

        public void Update(IOptimizedSheet optimizedSheet)
        {
            var panelSignatureGenerator = _panelSignatureGeneratorAbstractFactory.Create(optimizedSheet.Material.HasGrain);

            // Clearing must come before processing. Without it, signatures from an earlier sheet
            // would keep their old numbers while the new counter restarts at 1, so two different
            // sizes could end up with the same number.
            _processedSymbolIndexes.Clear();
            ProcessPanels(optimizedSheet, panelSignatureGenerator);
        }

        void ProcessPanels(IOptimizedSheet optimizedSheet, IPanelSignatureGenerator panelSignatureGenerator)
        {
            IOptimizedPanelSymbolProcessor optimizedPanelSymbolProcessor1 = _optimizedPartSymbolProcessFactory.Create(
                panelSignatureGenerator, 
                SYMBOL_START_INDEX);

            // Example: sizes 600x400, 300x200, 600x400 get 1, 2, 1.
            foreach (IOptimizedPanel optimizedPanel in optimizedSheet.Panels)
            {
                optimizedPanelSymbolProcessor1.ProcessItem(optimizedPanel, _processedSymbolIndexes);
            }
        }
    }
}
