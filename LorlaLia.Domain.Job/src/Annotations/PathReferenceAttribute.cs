namespace LorlaLia.Domain.Job.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class PathReferenceAttribute : System.Attribute
    {
    }
}
