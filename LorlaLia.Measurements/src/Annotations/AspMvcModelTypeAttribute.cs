/*
 * Empty marker allowed only on parameters, carrying no data of its own.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : System.Attribute
    {
    }
}
