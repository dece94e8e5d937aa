/*
 * Records a base type passed to its constructor. It is a marker for classes, may be applied more
 * than once, and is itself limited to Attribute-derived classes.
 */
namespace LorlaLia.Measurements.Annotations
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(System.Attribute))]
    public sealed class BaseTypeRequiredAttribute : System.Attribute
    {
        [NotNull]
        public System.Type BaseType { get; private set; }

        public BaseTypeRequiredAttribute([NotNull] System.Type baseType)
        {
            this.BaseType = baseType;
        }
    }
}
