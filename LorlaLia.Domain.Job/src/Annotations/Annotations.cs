using System;

 namespace LorlaLia.Domain.Job.Annotations
{	
	#region Formatting

	/// <summary>
	/// Indicates that the value of a marked parameter or field is assumed to be the format string
	/// similar to <code>System.String.Format(String, Object[])</code>.
	/// </summary>
	/// <example><code>
	/// [ContractAnnotation("formatstr:null => halt")]
	/// public static void TestMethod([NotNull, StringFormatMethod("formatStr")] string formatStr, params object[] args)
	/// {
	///   // This code can produce ExceptionFormatException (or produced other exception)
	///   var x1 = String.Format("A {0} B", 1, 2);
	///   var x2 = String.Format("A {0} B");
	///   var x2 = String.Format("A {0} B", 1, 2, 3);
	///   TestMethod("->{0}<-", 1);
	///   TestMethod("->{0}<-");
	/// }
	/// </code></example>
	[AttributeUsage (AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class StringFormatMethodAttribute : Attribute
	{
		/// <summary>
		/// formatParameterName names the parameter of the marked method that holds the format
		/// string.
		/// </summary>
		public StringFormatMethodAttribute (string formatParameterName)
		{
			FormatParameterName = formatParameterName;
		}

		public string FormatParameterName { get; private set; }
	}

	/// <summary>
	/// Indicates that the function argument should be string literal and match one of the parameters of the caller function. For example, <see cref="ArgumentNullException"/>.
	/// </summary>
	/// <example><code>
	/// void Foo(string param) {
	///   if (param == null)
	///     throw new ArgumentNullException("par", ...);
	/// }
	/// </code></example>
	[AttributeUsage (AttributeTargets.Parameter)]
	public sealed class InvokerParameterNameAttribute : Attribute
	{
		/// <summary>
		/// Has no settings; the attribute only marks a parameter.
		/// </summary>
		public InvokerParameterNameAttribute ()
		{
		}
	}

	#endregion

	#region General

	/// <summary>
	/// Indicates whether the marked element should be localized.
	/// </summary>
	[AttributeUsage (AttributeTargets.All)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		/// <summary>
		/// Without an argument the marked element is taken as needing localisation.
		/// </summary>
		public LocalizationRequiredAttribute () : this (true)
		{
		}

		public LocalizationRequiredAttribute (bool required)
		{
			Required = required;
		}

		public bool Required { get; private set; }
	}

	/// <summary>
	/// The attribute is applied to its own class, so it may only sit on types derived from
	/// Attribute; AllowMultiple lets several base types be required at once.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	[BaseTypeRequired (typeof (Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		/// <summary>
		/// baseType is the type every class marked with this attribute must derive from.
		/// </summary>
		public BaseTypeRequiredAttribute ([NotNull] Type baseType)
		{
			BaseType = baseType;
		}

		[NotNull]
		public Type BaseType { get; private set; }
	}

	#endregion
}
