/*
 * Empty marker for parameters, inherited by overriding members, with no data.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : System.Attribute
    {
    }
}
