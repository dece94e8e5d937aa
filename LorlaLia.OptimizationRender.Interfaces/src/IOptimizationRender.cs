/*
 * The top-level entry point that draws one optimized sheet with everything placed on it. Each call
 * takes the general settings and the edging dash patterns.
 */
using System;

using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IOptimizationRender
    {
        /// <summary>
        /// Draws an optimized sheet and all children.
        /// </summary>
        /// <param name="sheet">The optimized sheet.</param>
        /// <param name="optimizationRenderSettingsGeneral">Contains rendering settings for the sheet.</param>
        /// <param name="edgingDashPatterns"></param>
        /// <param name="specialLabeler"></param>
        void Draw(IUniqueOptimizedSheet sheet, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, IEdgingDashPatterns edgingDashPatterns, Func<IOptimizedPanel, string> specialLabeler = null);
    }
}
