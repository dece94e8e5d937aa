/*
 * Formats how many times a unique sheet layout repeats by putting its Occurances value into a
 * parenthesised template, and keeps no state of its own.
 */
using JetBrains.Annotations;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    [UsedImplicitly]
    public class UniqueLayoutOccurancesDisplayGenerator : IUniqueLayoutOccurancesDisplayGenerator
    {
        public UniqueLayoutOccurancesDisplayGenerator()
        {
        }

        public string Generate(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            return "({0:0})".Inject(uniqueOptimizedSheet.Occurances);
        }
    }
}
