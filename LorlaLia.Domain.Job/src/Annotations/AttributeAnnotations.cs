/*
 * Declares sealed marker attributes that have no behavior of their own. The AttributeUsage on each
 * one limits which code elements it may be placed on. Three of them also store one string that is
 * passed in at construction; it can be read publicly, but only the class itself can set it.
 * Nothing in this file reads these attributes, so any meaning they carry comes from whatever
 * inspects them.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace LorlaLia.Domain.Job.Annotations
{
  // ASP.NET MVC attributes: http://www.jetbrains.com/resharper/help/Code_Analysis__Code_Annotations.html#useful_aspnet
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcActionAttribute : Attribute
  {
    /// <summary>
    /// Lets the attribute be applied with no argument, in which case AnonymousProperty is never
    /// assigned.
    /// </summary>
    public AspMvcActionAttribute() {}

    /// <summary>
    /// Stores the given string once; because the setter is private, it cannot be changed from
    /// outside after construction.
    /// </summary>
    public AspMvcActionAttribute([NotNull] string anonymousProperty)
    {
      AnonymousProperty = anonymousProperty;
    }

    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  /// <summary>
  /// Can mark parameters only. Unlike the action and controller attributes, it derives from
  /// PathReferenceAttribute rather than directly from Attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcAreaAttribute : PathReferenceAttribute
  {
    public AspMvcAreaAttribute() {}

    public AspMvcAreaAttribute([NotNull] string anonymousProperty)
    {
      AnonymousProperty = anonymousProperty;
    }

    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcControllerAttribute : Attribute
  {
    public AspMvcControllerAttribute() {}

    public AspMvcControllerAttribute([NotNull] string anonymousProperty)
    {
      AnonymousProperty = anonymousProperty;
    }

    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute {}

  /// <summary>
  /// This is the only attribute here that may be placed on a class as well as on a method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
  public sealed class AspMvcSupressViewErrorAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcTemplateAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcViewAttribute : PathReferenceAttribute {}

  /// <summary>
  /// Can mark parameters and properties, but not methods.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
  public sealed class AspMvcActionSelectorAttribute : Attribute {}

  // Razor attributes
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method, Inherited = true)]
  public sealed class RazorSectionAttribute : Attribute {}
}
