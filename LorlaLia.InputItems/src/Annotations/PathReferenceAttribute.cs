namespace LorlaLia.InputItems.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class PathReferenceAttribute : System.Attribute
    {
    }
}
