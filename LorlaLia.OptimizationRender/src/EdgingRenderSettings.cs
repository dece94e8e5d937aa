using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class EdgingRenderSettings : IEdgingRenderSettings
    {
        public EdgingRenderSettings(IRenderLine edgingRenderLine, double edgingOffset, IEdgingDashPatterns edgingDashPatterns, int lineThicknessEdging)
        {
            EdgingRenderLine = edgingRenderLine;
            EdgingOffset = edgingOffset;
            EdgingDashPatterns = edgingDashPatterns;
            LineThicknessEdging = lineThicknessEdging;
        }

        public IRenderLine EdgingRenderLine { get; private set; }

        public double EdgingOffset { get; private set; }

        public IEdgingDashPatterns EdgingDashPatterns { get; private set; }

        public int LineThicknessEdging { get; private set; }
    }
}
