namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// We want to keep track of sheet dimensions AND trim, trim is being used in this library to figure out where is the valid region for piece layout and to calculate size of the first row
    /// </summary>
    public interface IOptimizedSheetMaterial
    {
        /// <summary>
        /// The material unique identifier, this will keep all the individual sheets linked to the original veneer material UID
        /// </summary>
        string MaterialUid { get; }

        /// <summary>
        /// Does it matter what direction the sheet faces when laid out
        /// </summary>
        bool HasGrain { get; }

        /// <summary>
        /// Allow the user to set a custom blade thickness for this material
        /// </summary>
        bool OverrideBladeThickness { get; }

        /// <summary>
        /// When they check override blade thickness, this will be the value being used for optimization
        /// </summary>
        double BladeThickness { get; }

        /// <summary>
        /// Trims out a band off the top of the sheet
        /// </summary>
        double SheetTrimTop { get; }
        /// <summary>
        /// Trims out a band off the left of the sheet
        /// </summary>
        double SheetTrimLeft { get; }

        /// <summary>
        /// Trims out a band off the bottom of the sheet
        /// </summary>
        double SheetTrimBottom { get; }

        /// <summary>
        /// Trims out a band off the right of the sheet
        /// </summary>
        double SheetTrimRight { get; }

        /// <summary>
        /// Exclude trimming, this option defaults to true which means that the extra sheet size will not be used to if seeking the lowest cost - there is checkbox for the user to include material trimming in the pricing.
        /// </summary>
        bool ExcludeTrimFromCuttingPrice { get; }

        /// <summary>
        /// If these are equal then there is no difference between global and material trimming
        /// </summary>
        bool OverrideGlobalSheetTrim { get; }
    }
}
