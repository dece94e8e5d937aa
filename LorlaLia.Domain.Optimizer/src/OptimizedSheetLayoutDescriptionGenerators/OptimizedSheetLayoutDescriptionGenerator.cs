/*
 * Builds a text description of an optimized sheet from its length and width followed by a
 * generated key for each of its panels.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.OptimizedSheetLayoutDescriptionGenerators
{
    public class OptimizedSheetLayoutDescriptionGenerator : IOptimizedSheetLayoutDescriptionGenerator, IOptimizedSheetLayoutGenerator
    {
        private readonly OptimizedPanelUniqueKeyGenerator _optimizedPanelUniqueKeyGenerator;

        public OptimizedSheetLayoutDescriptionGenerator(OptimizedPanelUniqueKeyGenerator optimizedPanelUniqueKeyGenerator)
        {
            _optimizedPanelUniqueKeyGenerator = optimizedPanelUniqueKeyGenerator;
        }

        public string Generate(IOptimizedSheet optimizedSheet)
        {
            // The length comes first, so a 2440 by 1220 sheet starts as "Sheet Size[2440 x 1220".
            var description = "Sheet Size["+ optimizedSheet.Size.Length+" x " + optimizedSheet.Size.Width;
            foreach (var optimizedPanel in optimizedSheet.Panels)
            {
                // Keys are appended in panel order with no separator, and a sheet without panels
                // yields only the size text.
                description += _optimizedPanelUniqueKeyGenerator.Generate(optimizedPanel);
            }
            return description;
        }
    }
}
