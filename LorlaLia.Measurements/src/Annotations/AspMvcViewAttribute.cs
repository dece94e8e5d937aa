/*
 * Marker for methods and parameters that adds no members to PathReferenceAttribute.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute
    {
    }
}
