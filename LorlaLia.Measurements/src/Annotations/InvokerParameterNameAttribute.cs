/*
 * Empty marker for parameters, at most one per parameter, inherited by overrides.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : System.Attribute
    {
    }
}
