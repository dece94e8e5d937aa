/*
 * Builds the text label for one unique sheet layout by combining three injected generators: a
 * count-of-total part, an occurrences part and a display-name part. Each public method chooses
 * which parts go into its template, so the label's layout is decided here while the wording of
 * each part stays in its own generator.
 */
using JetBrains.Annotations;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    [UsedImplicitly]
    public class UniqueLayoutDisplayGenerator : IUniqueLayoutDisplayGenerator
    {
        private readonly IUniqueLayoutCountOfTotalDisplayGenerator _uniqueLayoutCountOfTotalDisplayGenerator;
        private readonly IUniqueOptimizedSheetDisplayNameGenerator _uniqueOptimizedSheetDisplayNameGenerator;
        private readonly IUniqueLayoutOccurancesDisplayGenerator _layoutOccurancesDisplayGenerator;

        public UniqueLayoutDisplayGenerator(IUniqueLayoutCountOfTotalDisplayGenerator uniqueLayoutCountOfTotalDisplayGenerator,
                                            IUniqueOptimizedSheetDisplayNameGenerator uniqueOptimizedSheetDisplayNameGenerator,
                                            IUniqueLayoutOccurancesDisplayGenerator layoutOccurancesDisplayGenerator)
        {
            _uniqueLayoutCountOfTotalDisplayGenerator = uniqueLayoutCountOfTotalDisplayGenerator;
            _uniqueOptimizedSheetDisplayNameGenerator = uniqueOptimizedSheetDisplayNameGenerator;
            _layoutOccurancesDisplayGenerator = layoutOccurancesDisplayGenerator;
        }

        /// <summary>
        /// Full label with the count-of-total part, the occurrences part and the name,
        /// space-separated in that order; the whole collection is passed so the count part can
        /// relate this sheet to the rest.
        /// </summary>
        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            return ("{0} {1} {2}").Inject(_uniqueLayoutCountOfTotalDisplayGenerator.Generate(allUniqueOptimizedSheets, uniqueOptimizedSheet),
                                          _layoutOccurancesDisplayGenerator.Generate(uniqueOptimizedSheet),
                                          _uniqueOptimizedSheetDisplayNameGenerator.Generate(uniqueOptimizedSheet));
        }

        /// <summary>
        /// Uses only the count-of-total part; the occurrences and name generators are not called.
        /// </summary>
        public string GenerateSimple(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            return "{0}".Inject(_uniqueLayoutCountOfTotalDisplayGenerator.Generate(allUniqueOptimizedSheets, uniqueOptimizedSheet));
        }

        /// <summary>
        /// Takes a caller-supplied index string and hands it to the count generator's
        /// three-argument overload; a literal hyphen fills the occurrences slot, so this label
        /// never shows the repeat count.
        /// </summary>
        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet, string currentIndex)
        {
            return ("{0} {1} {2}").Inject(_uniqueLayoutCountOfTotalDisplayGenerator.Generate(allUniqueOptimizedSheets, uniqueOptimizedSheet, currentIndex),
                                          "-",
                                          _uniqueOptimizedSheetDisplayNameGenerator.Generate(uniqueOptimizedSheet));
        }
    }
}
