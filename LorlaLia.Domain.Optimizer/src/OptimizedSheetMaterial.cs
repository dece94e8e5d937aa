/*
 * Keeps a fixed copy of a sheet material's cutting data for an optimised sheet: the UID, the
 * grain, the blade thickness and its override flag, the four edge trims and two trim flags. The
 * values are copied at construction, either from a sheet material or from separate arguments, and
 * are only read afterwards. Later changes to the source material therefore do not reach this
 * object.
 */
using LorlaLia.Domain.Materials;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer {
    public class OptimizedSheetMaterial : IOptimizedSheetMaterial {
        private readonly double _sheetTrimTop;
        private readonly double _sheetTrimLeft;
        private readonly double _sheetTrimBottom;
        private readonly double _sheetTrimRight;
        private readonly bool _excludeTrimFromCuttingPrice;
        private readonly bool _overrideGlobalSheetTrim;

        /// <summary>
        /// Every value is copied at once; the material itself is not kept, so nothing here reads it
        /// later.
        /// </summary>
        public OptimizedSheetMaterial(Domain.Materials.Interfaces.ISheetMaterial material) {
            MaterialUid = material.UID;
            HasGrain = material.HasGrain;
            OverrideBladeThickness = material.OverrideBladeThickness;
            BladeThickness = material.BladeThickness;
            _sheetTrimTop = material.SheetTrimTop;
            _sheetTrimLeft = material.SheetTrimLeft;
            _sheetTrimBottom = material.SheetTrimBottom;
            _sheetTrimRight = material.SheetTrimRight;
            _excludeTrimFromCuttingPrice = material.ExcludeTrimFromCuttingPrice;
            _overrideGlobalSheetTrim = material.OverrideGlobalSheetTrim;
        }

        /// <summary>
        /// This takes the same data field by field. The blade thickness arrives as an int and is
        /// widened to the double property, so only whole numbers can be passed this way.
        /// </summary>
        public OptimizedSheetMaterial(string uid, bool hasGrain, bool overrideBladeThickness, int bladeThickness, double sheetTrimTop, double sheetTrimLeft, double sheetTrimBottom, double sheetTrimRight, bool excludeTrimFromCuttingPrice, bool overrideGlobalSheetTrim) {
            MaterialUid = uid;
            HasGrain = hasGrain;
            OverrideBladeThickness = overrideBladeThickness;
            BladeThickness = bladeThickness;
            _sheetTrimTop = sheetTrimTop;
            _sheetTrimLeft = sheetTrimLeft;
            _sheetTrimBottom = sheetTrimBottom;
            _sheetTrimRight = sheetTrimRight;
            _excludeTrimFromCuttingPrice = excludeTrimFromCuttingPrice;
            _overrideGlobalSheetTrim = overrideGlobalSheetTrim;
        }

        public string MaterialUid { get; private set; }
        public bool HasGrain { get; private set; }
        public bool OverrideBladeThickness { get; private set; }
        public double BladeThickness { get; private set; }

        /// <summary>
        /// The trims and trim flags sit in readonly fields, so unlike the four properties above
        /// they cannot change even inside this class.
        /// </summary>
        public double SheetTrimTop { get { return _sheetTrimTop; } }
        public double SheetTrimLeft { get { return _sheetTrimLeft; } }
        public double SheetTrimBottom { get { return _sheetTrimBottom; } }
        public double SheetTrimRight { get { return _sheetTrimRight; } }
        public bool ExcludeTrimFromCuttingPrice { get { return _excludeTrimFromCuttingPrice; } }
        public bool OverrideGlobalSheetTrim { get { return _overrideGlobalSheetTrim; } }
    }
}
