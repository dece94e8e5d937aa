/*
 * Sets which horizontal direction a label extends from its anchor point.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public enum RenderTextHorizontalBehavior
    {
        GrowLeft,
        GrowRight,
        GrowEquallyLeftAndRight
    }
}
