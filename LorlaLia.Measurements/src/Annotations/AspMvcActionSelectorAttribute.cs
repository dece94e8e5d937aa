/*
 * Empty marker allowed on properties and parameters, carrying no data.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : System.Attribute
    {
    }
}
