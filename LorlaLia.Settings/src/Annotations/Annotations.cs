namespace LorlaLia.Settings.Annotations
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    /// <summary>
    ///     Indicates that marked element should not be localized or internationalized
    ///     (e.g. string constant is just technical token, or file name, etc).
    ///     Use this annotation to suppress "Localizable string is not marked with [LocalizationRequiredAttribute]" warnings.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="LocalizationRequiredAttribute" /> class with <see cref="Required" />
        ///     set to <c>true</c>.
        /// </summary>
        public LocalizationRequiredAttribute()
            : this(true)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LocalizationRequiredAttribute" /> class.
        /// </summary>
        /// <param name="required">
        ///     <c>true</c> if a element should be localized; otherwise, <c>false</c>.
        /// </param>
        public LocalizationRequiredAttribute(bool required)
        {
            // Set only here, with a private setter, so the value cannot change after construction.
            // The parameterless constructor passes true, so a bare [LocalizationRequired] means
            // localization is required.
            Required = required;
        }

        /// <summary>
        ///     Gets a value indicating whether a element should be localized.
        ///     <value>
        ///         <c>true</c> if a element should be localized; otherwise, <c>false</c>.
        ///     </value>
        /// </summary>
        [UsedImplicitly]
        public bool Required { get; private set; }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///     A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing is left to the base Attribute, while Equals below compares only Required.
            // Any change to either method must keep equal instances returning equal hash codes, or
            // lookups in hashed collections of attributes will miss.
            return base.GetHashCode();
        }

        /// <summary>
        ///     Determines whether the specified <see cref="T:System.Object" /> is equal to the current
        ///     <see cref="T:System.Object" />.
        /// </summary>
        /// <returns>
        ///     true if the specified <see cref="T:System.Object" /> is equal to the current
        ///     <see cref="T:System.Object" />; otherwise, false.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="T:System.Object" />. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            // The as cast yields null both for a null argument and for any object of another type,
            // so in each case the method returns false instead of throwing.
            var attribute = obj as LocalizationRequiredAttribute;
            // Equality depends on Required alone: two instances that agree on Required compare
            // equal even when they are distinct objects.
            return attribute != null && attribute.Required == Required;
        }
    }

    /// <summary>
    ///     Indicates that marked method builds string by format pattern and (optional) arguments.
    ///     Parameter, which contains format string, should be given in constructor. The format string
    ///     should be in <see cref="string.Format(IFormatProvider,string,object[])" />-like form
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        ///     Initializes new instance of StringFormatMethodAttribute
        /// </summary>
        /// <param name="formatParameterName">Specifies which parameter of an annotated method should be treated as format-string</param>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            // The name is stored exactly as given, including null or empty; it is never checked
            // against the parameters of the method the attribute marks.
            FormatParameterName = formatParameterName;
        }

        /// <summary>
        ///     Gets format parameter name
        /// </summary>
        [UsedImplicitly]
        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    ///     Indicates that the marked parameter is an invoker of <see cref="object" />
    ///     or <see cref="T:System.Delegate" /> method.
    ///     When the expression passed as argument, Resharper will enable 'Invoke' highlighting for it
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    ///     Indicates that the marked method raises the <see cref="INotifyPropertyChanged.PropertyChanged" /> event
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        ///     Initializes new instance of NotifyPropertyChangedInvocatorAttribute
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        /// <summary>
        ///     Initializes new instance of NotifyPropertyChangedInvocatorAttribute
        /// </summary>
        /// <param name="parameterName">Specifies which parameter is a name of triggered property</param>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            // Only this constructor sets ParameterName; with the parameterless constructor it
            // stays null.
            ParameterName = parameterName;
        }

        /// <summary>
        ///     Gets triggered property name
        /// </summary>
        [UsedImplicitly]
        public string ParameterName { get; private set; }
    }

    /// <summary>
    ///     Indicates that the value of the marked element could be <c>null</c> sometimes,
    ///     so the check for <c>null</c> is necessary before its usage
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
