/*
 * Immutable snapshot of the material settings the optimizer needs: UID, grain direction and blade
 * thickness with its override flag. It is filled either by copying from a domain sheet material or
 * from explicit values.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedSheetMaterial : IOptimizedSheetMaterial
    {
        public OptimizedSheetMaterial(Materials.Interfaces.ISheetMaterial material)
        {
            // Values are copied once here, so later changes to the source material are not seen
            // through this object.
            MaterialUid = material.UID;
            HasGrain = material.HasGrain;
            OverrideBladeThickness = material.OverrideBladeThickness;
            BladeThickness = material.BladeThickness;
        }

        /// <summary>
        /// The blade thickness parameter is an int, widened into the double property, so this
        /// constructor cannot express fractional thicknesses.
        /// </summary>
        public OptimizedSheetMaterial(string uid, bool hasGrain, bool overrideBladeThickness, int bladeThickness)
        {
            MaterialUid = uid;
            HasGrain = hasGrain;
            OverrideBladeThickness = overrideBladeThickness;
            BladeThickness = bladeThickness;
        }

        public string MaterialUid { get; private set; }

        public bool HasGrain { get; private set; }

        public bool OverrideBladeThickness { get; private set; }

        public double BladeThickness { get; private set; }
    }
}
