/*
 * Holds a Required flag, at most one per target. The parameterless constructor chains to the
 * other, so Required defaults to true when no argument is given.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(
        System.AttributeTargets.All,
        AllowMultiple = false,
        Inherited = true)]
    public sealed class LocalizationRequiredAttribute : System.Attribute
    {
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            this.Required = required;
        }

        public bool Required { get; private set; }
    }
}
