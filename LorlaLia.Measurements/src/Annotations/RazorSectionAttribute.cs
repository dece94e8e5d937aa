/*
 * Empty marker for methods and parameters, inherited by overriding members, with no data.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(
        System.AttributeTargets.Method | System.AttributeTargets.Parameter,
        Inherited = true)]
    public sealed class RazorSectionAttribute : System.Attribute
    {
    }
}
