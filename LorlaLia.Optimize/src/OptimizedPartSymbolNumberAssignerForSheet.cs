/*
 * For one sheet, picks a panel signature generator according to whether the sheet's material has
 * grain. It then passes each panel, in the sheet's own order, to a symbol processor built from
 * that generator and a base value of 1. One index record is shared by all panels of the sheet and
 * is cleared at the start of every Update, so numbering on a sheet does not carry over from sheets
 * handled earlier.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPartSymbolNumberAssignerForSheet
    {
        #region Constants (1)

        private const int CONST_SYMBOL_BASE_VALUE = 1;

        #endregion Constants

        #region Fields (3)

        private readonly PanelSignatureGeneratorAbstractFactory _panelSignatureAbstractFactory;
        private readonly IOptimizedPartSymbolProcessFactory _processSymbolFactory;

        /// <summary>
        /// Created once in the constructor and reused by every Update call rather than rebuilt per
        /// sheet.
        /// </summary>
        private readonly IProcessedSymbolIndexes _processedSymbolIndexes;

        #endregion Fields

        #region Constructors (1)

        public OptimizedPartSymbolNumberAssignerForSheet(PanelSignatureGeneratorAbstractFactory panelSignatureGeneratorAbstractFactory, IOptimizedPartSymbolProcessFactory optimizedPartSymbolProcessFactory)
        {
            _panelSignatureAbstractFactory = panelSignatureGeneratorAbstractFactory;
            _processSymbolFactory = optimizedPartSymbolProcessFactory;

            _processedSymbolIndexes = new ProcessedSymbolIndexes();
        }

        #endregion Constructors

        #region Methods (2)

        // Public Methods (1)

        public void Update(IOptimizedSheet optimizedSheet)
        {
            var panelSignatureGenerator = _panelSignatureAbstractFactory.Create(optimizedSheet.Material.HasGrain);

            // Must run before processing, otherwise indexes left from the previous sheet would
            // shift this sheet's numbers.
            _processedSymbolIndexes.Clear();

            updateSheetInternal(optimizedSheet, panelSignatureGenerator);
        }

        // Private Methods (1)

        private void updateSheetInternal(IOptimizedSheet optimizedSheet, IPanelSignatureGenerator panelSignatureGenerator)
        {
            var processorSymbol = _processSymbolFactory.Create(panelSignatureGenerator, CONST_SYMBOL_BASE_VALUE);

            foreach (var panel in optimizedSheet.Panels)
            {
                processorSymbol.ProcessItem(panel, _processedSymbolIndexes);
            }
        }

        #endregion Methods
    }
}
