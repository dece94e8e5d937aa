/*
 * Declares marker attributes that code-analysis tooling reads from methods, parameters, properties
 * and classes; none has runtime behavior of its own. The few that carry data take it in a
 * constructor and expose it through a property with a private setter, so the value is fixed once
 * the attribute is built. AttributeUsage on each one limits where it may be placed and whether it
 * may repeat or pass to derived members. The ASP.NET MVC group are empty markers, and two of them
 * derive from PathReferenceAttribute.
 */
using System;

namespace LorlaLia.InputItems.Annotations
{
  /// <summary>
  /// Indicates that the marked method builds string by format pattern and (optional) arguments.
  /// Parameter, which contains format string, should be given in constructor. The format string
  /// should be in <see cref="string.Format(IFormatProvider,string,object[])"/>-like form
  /// </summary>
  /// <example><code>
  /// [StringFormatMethod("message")]
  /// public void ShowError(string message, params object[] args) { /* do something */ }
  /// 
  /// public void Foo()
  /// {
  ///   ShowError("Failed: {0}"); // Warning: Non-existing argument in format string
  /// }
  /// </code></example>
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public sealed class StringFormatMethodAttribute : Attribute
  {
    /// <summary>
    /// Takes the name of the format parameter, not its value: for ShowError(string message, params
    /// object[] args) it is "message". The name is stored as given, and nothing here checks that
    /// the marked method has such a parameter.
    /// </summary>
    public StringFormatMethodAttribute(string formatParameterName)
    {
      FormatParameterName = formatParameterName;
    }

    /// <summary>
    /// AllowMultiple is false, so a method names only one format parameter; Inherited is true, so
    /// overrides of a marked method carry it too.
    /// </summary>
    public string FormatParameterName { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked parameter is the name of a parameter of the calling method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
  public sealed class InvokerParameterNameAttribute : Attribute
  {
  }

  /// <summary>
  /// Indicates that marked element should be localized or not
  /// </summary>
  /// <example>
  /// [LocalizationRequiredAttribute(true)] class Foo {
  ///   string str = "my string"; // Warning: Localizable string
  /// }
  /// </example>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class LocalizationRequiredAttribute : Attribute
  {
    /// <summary>
    /// Chains to the bool constructor with true, so a bare [LocalizationRequired] means the same as
    /// [LocalizationRequired(true)].
    /// </summary>
    public LocalizationRequiredAttribute()
      : this(true)
    {
    }

    /// <summary>
    /// Passing false marks the element as not needing localization; AttributeTargets.All lets this
    /// go on any element, including assemblies and parameters.
    /// </summary>
    public LocalizationRequiredAttribute(bool required)
    {
      Required = required;
    }

    /// <summary>
    /// Read-only outside the class, and true unless false was passed explicitly.
    /// </summary>
    public bool Required { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked attribute may only be applied to types derived from the given base type.
  /// </summary>
  [BaseTypeRequired(typeof(Attribute))]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
  public sealed class BaseTypeRequiredAttribute : Attribute
  {
    /// <summary>
    /// The class applies itself with typeof(Attribute), so it may only mark attribute classes, and
    /// AllowMultiple lets one class carry several, each naming its own base. The argument is
    /// assigned without a runtime null check; [NotNull] only tells analysis what callers should
    /// pass.
    /// </summary>
    public BaseTypeRequiredAttribute([NotNull] Type baseType)
    {
      BaseType = baseType;
    }

    /// <summary>
    /// This is set only by the constructor, so each instance names exactly one required base type
    /// for the attribute class it marks.
    /// </summary>
    [NotNull]
    public Type BaseType { get; private set; }
  }

  /// <summary>
  /// Indicates that a delegate or enumerable passed as the marked parameter is used only while the method runs.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
  public sealed class InstantHandleAttribute : Attribute
  {
  }

  /// <summary>
  /// Indicates that the marked method has no observable side effects.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = true)]
  public sealed class PureAttribute : Attribute
  {
  }
}

/*
 * --------------------------------------------------------
 * ASP.NET MVC attributes
 * --------------------------------------------------------
 */

namespace LorlaLia.InputItems.Annotations
{
  /// <summary>
  /// ASP.NET MVC attribute. When applied to parameter of type <see cref="string"/>
  /// indicates, that parameter is an MVC master page name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. When applied to parameter
  /// indicates, that parameter is an MVC model type.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. 
  /// </summary>
  /// <example><code>
  /// &lt; % = Html.Partial("ViewName") % &gt;
  /// </code></example>
  /// <remarks><para>
  /// Places to resolve: <c>Controller.PartialView(string, ...)</c>, <c>HtmlHelper.Partial(string, ...)</c>, <c>HtmlHelper.RenderPartial(string, ...)</c>
  /// </para>
  /// Related: <see cref="AspMvcViewAttribute"/>
  /// </remarks>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
  public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. <br/>
  /// Allows disable all inspections for MVC views within class or method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true)]
  public sealed class AspMvcSupressViewErrorAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. When applied to parameter of type <see cref="string"/>
  /// indicates, that parameter is a display template name
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. When applied to parameter of type <see cref="string"/>
  /// indicates, that parameter is an editor template name
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. When applied to parameter of type <see cref="string"/>
  /// indicates, that parameter is a template name
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
  public sealed class AspMvcTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute.
  /// </summary>
  /// <example><code>
  /// &lt; % = Html.Partial("ViewName") % &gt;
  /// </code></example>
  /// <remarks><para>
  /// Places to resolve: <c>Controller.View(string, ...)</c>, <c>HtmlHelper.Partial(string, ...)</c>, etc.
  /// </para></remarks>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
  public sealed class AspMvcViewAttribute : PathReferenceAttribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. <br/>
  /// Indicates that parameter or property is an MVC action selector.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class AspMvcActionSelectorAttribute : Attribute
  {
  }
}
