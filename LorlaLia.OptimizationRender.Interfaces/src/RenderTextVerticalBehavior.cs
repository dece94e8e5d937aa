/*
 * Sets which vertical direction a label extends from its anchor point.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public enum RenderTextVerticalBehavior
    {
        GrowUp,
        GrowDown,
        GrowEquallyUpAndDown
    }
}
