/*
 * Empty marker for methods, inherited by overrides, holding no state.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : System.Attribute
    {
    }
}
