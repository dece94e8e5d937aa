/*
 * Passes dash-pattern saves and loads straight through to the source given at construction, adding
 * no caching, filtering or conversion, so the storage format and failure behaviour are entirely
 * the source's.
 */
using System.Collections.Generic;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class DashPatternRepository
    {
        private readonly IDashPatternRepositorySource _dashPatternRepositorySource;

        public DashPatternRepository(IDashPatternRepositorySource dashPatternRepositorySource)
        {
            _dashPatternRepositorySource = dashPatternRepositorySource;
        }

        public void Save(IEnumerable<IDashPattern> dashPatterns)
        {
            _dashPatternRepositorySource.Save(dashPatterns);
        }

        public IEnumerable<IDashPattern> Load()
        {
            return _dashPatternRepositorySource.Load();
        }
    }
}
