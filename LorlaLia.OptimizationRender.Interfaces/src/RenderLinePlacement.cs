/*
 * Sets where a thick line sits against the edge it traces.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{

    public enum RenderLinePlacement
    {
        Outside,
        Middle,
        Inside
    }

}
