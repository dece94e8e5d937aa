/*
 * Produces fresh UniqueOptimizedSheets collections that share this factory's injected materials,
 * cut factory, unique key generator and position factory.
 */
using JetBrains.Annotations;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    [UsedImplicitly]
    public class UniqueOptimizedSheetsFactory : IUniqueOptimizedSheetsFactory
    {
        private readonly IOptimizedSheetLayoutDescriptionGenerator _layoutDescriptionGenerator;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly CutFactory _cutFactory;
        private readonly OptimizedSheetUniqueKeyGenerator _optimizedSheetUniqueKeyGenerator;
        private readonly IOptimizedPositionFactory _optimizedPositionFactory;

        public UniqueOptimizedSheetsFactory(IOptimizedSheetLayoutDescriptionGenerator layoutDescriptionGenerator, 
                                            IMaterials<ISheetMaterial> sheetMaterials,
                                            CutFactory cutFactory,
                                            OptimizedSheetUniqueKeyGenerator optimizedSheetUniqueKeyGenerator,
                                            IOptimizedPositionFactory optimizedPositionFactory)
        {
            _layoutDescriptionGenerator = layoutDescriptionGenerator;
            _sheetMaterials = sheetMaterials;
            _cutFactory = cutFactory;
            _optimizedSheetUniqueKeyGenerator = optimizedSheetUniqueKeyGenerator;
            _optimizedPositionFactory = optimizedPositionFactory;
        }

        /// <summary>
        /// Each call returns a new, empty collection with its own dictionary and panel list, so
        /// sheets added to one result never appear in another, while all results use the same
        /// service instances.
        /// </summary>
        public IUniqueOptimizedSheets Create()
        {
            return new UniqueOptimizedSheets(_sheetMaterials, _cutFactory, _optimizedSheetUniqueKeyGenerator, _optimizedPositionFactory);
        }
    }
}
