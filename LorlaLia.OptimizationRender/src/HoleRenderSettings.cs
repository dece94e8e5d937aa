using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class HoleRenderSettings : IHoleRenderSettings
    {
        public HoleRenderSettings(IRenderLine renderLine)
        {
            RenderLine = renderLine;
        }

        public IRenderLine RenderLine { get; private set; }
    }
}
