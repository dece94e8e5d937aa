/*
 * Empty marker applicable to methods and classes, with no members of its own.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Class)]
    public sealed class AspMvcSupressViewErrorAttribute : System.Attribute
    {
    }
}
