/*
 * Holds only the line settings used when drawing grooves.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{

    public interface IGroovingRenderSettings
    {

        IRenderLine RenderLine { get; }

    }
}
