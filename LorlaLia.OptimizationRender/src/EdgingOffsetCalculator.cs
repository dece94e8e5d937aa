/*
 * Returns 10 divided by the render Scale, plus the edging line thickness.
 */
namespace LorlaLia.OptimizationRender
{
    #region
    using Interfaces;
    #endregion
    public class EdgingOffsetCalculator
    {
        #region Fields

        private readonly IBaseRenderer renderer;

        #endregion
        #region Constructors

        public EdgingOffsetCalculator(IBaseRenderer renderer) {
            this.renderer = renderer;
        }

        #endregion
        #region Public Methods and Operators

        public double CalculateEdgingOffset(double edgingLineThickness) {
            // Scale 5 and thickness 2 give 10/5 + 2 = 4.
            double penThickness = 10/renderer.OptimizationRenderSettings.Scale;
            penThickness += edgingLineThickness;
            return penThickness;
        }
        #endregion
    }
}
