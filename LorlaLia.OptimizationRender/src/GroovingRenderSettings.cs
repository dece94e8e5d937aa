using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class GroovingRenderSettings : IGroovingRenderSettings
    {
        public GroovingRenderSettings(IRenderLine renderLine)
        {
            RenderLine = renderLine;
        }

        public IRenderLine RenderLine { get; private set; }
    }
}
