/*
 * Loads and saves whole collections of dash patterns at once.
 */
using System.Collections.Generic;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IDashPatternRepositorySource
    {
        IEnumerable<IDashPattern> Load();
        void Save(IEnumerable<IDashPattern> dashPatterns);
    }
}
