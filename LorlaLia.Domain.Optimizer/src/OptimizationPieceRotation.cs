/*
 * Maps a rotate option to a rotation-override flag: only Yes gives true, while
 * No and any other value give false.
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
            if (canRotate == CanRotateOptions.Yes)
                return true;

            if (canRotate == CanRotateOptions.No)
                return false;

            return false;
        }
    }
}
