/*
 * Maps a rotate option to a rotation-override flag: only Rotate90Degrees gives true, while
 * DoNotRotate and any other value give false.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationPieceRotation
    {
        public OptimizationPieceRotation()
        {
        }

        public bool OverrideRotation(CanRotateOptions canRotate)
        {
            if (canRotate == CanRotateOptions.Rotate90Degrees)
                return true;

            if (canRotate == CanRotateOptions.DoNotRotate)
                return false;

            return false;
        }
    }
}
