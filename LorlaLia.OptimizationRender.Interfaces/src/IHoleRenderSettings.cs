/*
 * Holds only the line settings used when drawing holes.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{

    public interface IHoleRenderSettings
    {

        IRenderLine RenderLine { get; }

    }
}
