/*
 * Builds optimised sheets from plain values rather than from a stored material. It does this by
 * making a new sheet material that carries only the grain, the UID and the blade thickness
 * settings.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer {
    public class OptimizedSheetFactory : IOptimizedSheetFactory {
        private readonly UsedEdgingUidGenerator _usedEdgingUidGenerator;
        private readonly IOptimizedPositionFactory _optimizedPositionFactory;

        public OptimizedSheetFactory(UsedEdgingUidGenerator usedEdgingUidGenerator, IOptimizedPositionFactory optimizedPositionFactory) {
            _usedEdgingUidGenerator = usedEdgingUidGenerator;
            _optimizedPositionFactory = optimizedPositionFactory;
        }

        public IOptimizedSheet Create(bool hasGrain, double length, double width, double thickeness, int quantity, string materialUid, double bladeThickness, bool overrideBladeThickness) {
            // The last SheetSize argument is passed as null, and the call then goes through the
            // second overload, so both overloads share one construction path.
            var sheetSize = new LorlaLia.Optimize.SheetSize(length, width, thickeness, quantity, null);

            return Create(hasGrain, sheetSize, materialUid, bladeThickness, overrideBladeThickness);
        }

        public IOptimizedSheet Create(bool hasGrain, ISheetSize sheetSize, string materialUid, double bladeThickness, bool overrideBladeThickness) {
            // Only these four properties are set here. The trims and trim flags that
            // OptimizedSheetMaterial copies are left as this new SheetMaterial has them.
            var material = new Materials.SheetMaterial(null, null, null) { HasGrain = hasGrain, UID = materialUid, BladeThickness = bladeThickness, OverrideBladeThickness = overrideBladeThickness };
            var optimizedSheet = new OptimizedSheet(sheetSize, _usedEdgingUidGenerator, _optimizedPositionFactory, material);

            return optimizedSheet;
        }
    }
}
