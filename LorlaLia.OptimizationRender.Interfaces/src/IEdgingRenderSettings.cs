/*
 * Settings for drawing panel edging: the line, its distance from the panel outline, the dash
 * patterns to choose from and an integer line thickness.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IEdgingRenderSettings
    {
        IRenderLine EdgingRenderLine { get; }
        /// <summary>
        /// The distance between the edging and the panel contour.
        /// </summary>
        double EdgingOffset { get; }
        IEdgingDashPatterns EdgingDashPatterns { get; }

        int LineThicknessEdging { get; }

    }
}
