namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class PathReferenceAttribute : System.Attribute
    {
    }
}
