/*
 * Marks a constructor or method and stores the name of one of its parameters exactly as given. At
 * most one may be applied per target.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(
        System.AttributeTargets.Constructor | System.AttributeTargets.Method,
        AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : System.Attribute
    {
        public StringFormatMethodAttribute(string formatParameterName)
        {
            this.FormatParameterName = formatParameterName;
        }

        public string FormatParameterName { get; private set; }
    }
}
