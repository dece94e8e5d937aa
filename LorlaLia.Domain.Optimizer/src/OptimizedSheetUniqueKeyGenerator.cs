/*
 * Produces a sheet's key by passing the sheet to the injected layout-description generator and
 * returning its text as is. Two sheets therefore share a key exactly when that generator gives
 * them the same description.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;

    public class OptimizedSheetUniqueKeyGenerator : IOptimizedSheetUniqueKeyGenerator
    {
        private readonly IOptimizedSheetLayoutDescriptionGenerator optimizedSheetLayoutDescriptionGenerator;

        public OptimizedSheetUniqueKeyGenerator(
            IOptimizedSheetLayoutDescriptionGenerator optimizedSheetLayoutDescriptionGenerator)
        {
            this.optimizedSheetLayoutDescriptionGenerator = optimizedSheetLayoutDescriptionGenerator;
        }

        /// <summary>
        /// No prefix, separator or other part is added here; the key is entirely the layout
        /// description.
        /// </summary>
        public string Generate(IOptimizedSheet optimizedSheet)
        {
            return this.optimizedSheetLayoutDescriptionGenerator.Generate(optimizedSheet);
        }
    }
}
