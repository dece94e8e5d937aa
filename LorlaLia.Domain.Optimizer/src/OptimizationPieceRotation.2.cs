/*
 * Turns a CanRotateOptions value into a yes-or-no override flag.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Optimize.Interfaces;

    public class OptimizationPieceRotation
    {
        public OptimizationPieceRotation()
        {
        }

        /// <summary>
        /// Only OverrideRotation yields true; NoRotation and any other value fall through to false.
        /// </summary>
        public bool OverrideRotation(CanRotateOptions canRotate)
        {
            if(canRotate == CanRotateOptions.OverrideRotation)
            {
                return true;
            }
            else if (canRotate == CanRotateOptions.NoRotation)
            {
                return false;
            }

            return false;
        }
    }
}
