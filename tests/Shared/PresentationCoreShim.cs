using System;
using System.Reflection;
using System.Reflection.Emit;

/// <summary>
/// Mono has no PresentationCore, so a type whose members name a WPF media type (an input item's
/// ImageSource, a render colour, the licence snapshot's SolidColorBrush, the render RotateTransform)
/// cannot be loaded there. For the test run only, this answers the load of PresentationCore with empty
/// types of those names (and the Visibility values a panel dialog's view model names); the tested
/// paths hand such values on but never make or read them, save the dash lengths read into a list.
/// </summary>
public static class PresentationCoreShim
{
    private static Assembly _assembly;

    static PresentationCoreShim()
    {
        if (Type.GetType("Mono.Runtime") == null) return;
        AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
        {
            if (!args.Name.StartsWith("PresentationCore,")) return null;
            if (_assembly != null) return _assembly;
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(args.Name), AssemblyBuilderAccess.Run);
            var module = builder.DefineDynamicModule("PresentationCore");
            module.DefineType("System.Windows.Media.ImageSource", TypeAttributes.Public | TypeAttributes.Abstract).CreateType();
            module.DefineType("System.Windows.Media.SolidColorBrush", TypeAttributes.Public | TypeAttributes.Sealed).CreateType();
            var color = module.DefineType("System.Windows.Media.Color", TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.SequentialLayout, typeof(ValueType))
                .CreateType();
            DefineColors(module, color);
            DefineRotateTransform(module);
            // The dash pattern file is read into a DoubleCollection: here a plain list of doubles.
            var doubles = module.DefineType("System.Windows.Media.DoubleCollection", TypeAttributes.Public | TypeAttributes.Sealed, typeof(System.Collections.Generic.List<double>));
            doubles.DefineDefaultConstructor(MethodAttributes.Public);
            doubles.CreateType();
            var visibility = module.DefineEnum("System.Windows.Visibility", TypeAttributes.Public, typeof(int));
            visibility.DefineLiteral("Visible", 0);
            visibility.DefineLiteral("Hidden", 1);
            visibility.DefineLiteral("Collapsed", 2);
            visibility.CreateType();
            return _assembly = builder;
        };
    }

    /// <summary>
    /// The render point normaliser names a RotateTransform on its rotated branch, so it can't be compiled
    /// without one; the tested paths draw unrotated, and Transform throws if it is ever reached.
    /// </summary>
    private static void DefineRotateTransform(ModuleBuilder module)
    {
        var generalTransform = module.DefineType("System.Windows.Media.GeneralTransform", TypeAttributes.Public | TypeAttributes.Abstract);
        var il = generalTransform.DefineMethod("Transform", MethodAttributes.Public | MethodAttributes.Virtual, typeof(System.Windows.Point), new[] { typeof(System.Windows.Point) })
            .GetILGenerator();
        il.Emit(OpCodes.Newobj, typeof(NotSupportedException).GetConstructor(Type.EmptyTypes));
        il.Emit(OpCodes.Throw);
        var baseConstructor = generalTransform.DefineDefaultConstructor(MethodAttributes.Family);
        generalTransform.CreateType();

        var rotateTransform = module.DefineType("System.Windows.Media.RotateTransform", TypeAttributes.Public, generalTransform);
        il = rotateTransform.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new[] { typeof(double) }).GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, baseConstructor);
        il.Emit(OpCodes.Ret);
        rotateTransform.CreateType();
    }

    /// <summary>
    /// The default colours the render settings fall back to when none is set (Colors.Black and
    /// Colors.White): here both are the empty colour. A colour given as text is never read on the
    /// tested paths: ColorConverter.ConvertFromString throws if it is ever reached.
    /// </summary>
    private static void DefineColors(ModuleBuilder module, Type color)
    {
        var colors = module.DefineType("System.Windows.Media.Colors", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
        foreach (var name in new[] { "Black", "White" })
        {
            var getter = colors.DefineMethod("get_" + name, MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.SpecialName, color, Type.EmptyTypes);
            var il = getter.GetILGenerator();
            var local = il.DeclareLocal(color);
            il.Emit(OpCodes.Ldloca_S, local);
            il.Emit(OpCodes.Initobj, color);
            il.Emit(OpCodes.Ldloc_0);
            il.Emit(OpCodes.Ret);
            colors.DefineProperty(name, PropertyAttributes.None, color, Type.EmptyTypes).SetGetMethod(getter);
        }

        colors.CreateType();

        var converter = module.DefineType("System.Windows.Media.ColorConverter", TypeAttributes.Public);
        var il2 = converter.DefineMethod("ConvertFromString", MethodAttributes.Public | MethodAttributes.Static, typeof(object), new[] { typeof(string) })
            .GetILGenerator();
        il2.Emit(OpCodes.Newobj, typeof(NotSupportedException).GetConstructor(Type.EmptyTypes));
        il2.Emit(OpCodes.Throw);
        converter.CreateType();
    }

    /// <summary>
    /// Runs the static constructor once, before the first type that names a WPF media type is loaded.
    /// </summary>
    public static void Install()
    {
    }
}
