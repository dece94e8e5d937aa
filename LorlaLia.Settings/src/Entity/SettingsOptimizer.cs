/*
 * Carries every option the cutting optimizer reads, with no logic of its own: blade width,
 * per-side sheet trims, grouping switches, optimization level and stages, and default groove and
 * hole sizes. There is no constructor, so until a caller assigns values, numbers read 0, switches
 * read false, strings read null and enum properties hold their zero value.
 */
using LorlaLia.Settings.Interfaces;
using LorlaLia.Core.Interfaces;


namespace LorlaLia.Settings.Entity
{
    public class SettingsOptimizer : ISettingsOptimizer
    {
        /// <summary>
        /// The level used when a stored one cannot be read; the same level the optimization
        /// settings dialog resets to.
        /// </summary>
        public const OptimizationLevels DefaultOptimizationLevels = OptimizationLevels.Good;

        /// <summary>
        /// Kept as a double, like the four sheet trims, so fractional widths are allowed; no range
        /// check is made here, so zero or negative values pass through unchanged.
        /// </summary>
        public double BladeWidth { get; set; }

        public bool GroupByEdging { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [group by grooving].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [group by grooving]; otherwise, <c>false</c>.
        /// </value>
        public bool GroupByGrooving { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [group by holes].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [group by holes]; otherwise, <c>false</c>.
        /// </value>
        public bool GroupByHoles { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [group by labeling].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [group by labeling]; otherwise, <c>false</c>.
        /// </value>
        public bool GroupByLabeling { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [group by size].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [group by size]; otherwise, <c>false</c>.
        /// </value>
        public bool GroupBySize { get; set; }

        /// <summary>
        /// Gets or sets the type of the wastage placement.
        /// </summary>
        /// <value>
        /// The type of the wastage placement.
        /// </value>
        public int WastagePlacementType { get; set; }

        public int OptimizationNoStages { get; set; }

        /// <summary>
        /// OptimizationLevel is typed by the OptimizationLevels enum, while OptimizationType and
        /// WastagePlacementType are plain ints, so no range check applies to those two.
        /// </summary>
        public OptimizationLevels OptimizationLevel { get; set; }

        public int OptimizationType { get; set; }

        public bool OptimizationRandomSeed { get; set; }

        /// <summary>
        /// Each side of the sheet has its own trim, so trims may differ per edge.
        /// </summary>
        public double SheetTrimTop { get; set; }
        public double SheetTrimLeft { get; set; }
        public double SheetTrimBottom { get; set; }
        public double SheetTrimRight { get; set; }

        public bool ExcludeTrimFromCuttingPrice { get; set; }

        /// <summary>
        /// Print and screen drawings each hold their own symbol option, so changing one leaves the
        /// other untouched.
        /// </summary>
        public DrawingPieceSymbolOption DrawingPrintPieceSymbolOption { get; set; }

        /// <summary>
        /// These defaults are stored as strings, so nothing here checks that they hold numbers.
        /// </summary>
        public string DefaultGroovingDepth { get; set; }
        public string DefaultGroovingOffset { get; set; }
        public string DefaultGroovingWidth { get; set; }
        public string DefaultHoleDepth { get; set; }
        public string DefaultHoleDiameter { get; set; }

        public DrawingPieceSymbolOption DrawingScreenPieceSymbolOption { get; set; }
    }
}
