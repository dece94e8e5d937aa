namespace LorlaLia.InputItems.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : System.Attribute
    {
    }
}
