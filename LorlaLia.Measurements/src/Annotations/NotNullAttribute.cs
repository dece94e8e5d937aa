namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Parameter | System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public sealed class NotNullAttribute : System.Attribute
    {
    }
}
