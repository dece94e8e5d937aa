using System;
using System.Reflection;
using System.Reflection.Emit;

namespace InputItems.Tests
{
    /// <summary>
    /// Mono has no PresentationFramework either. The plug-in finder's catalogs read all the types of
    /// the host and of the plug-ins, whose views derive from WPF's Window and hold named grids,
    /// borders and combo boxes (and the main program's missing-materials list, whose Create makes a
    /// CompositeCollection), and whose input checks derive from its ValidationRule; for the test
    /// run only, this answers that load with empty types of those names. The tested paths never make
    /// a view or a check; a panel's own validation reads a ValidationResult (below).
    /// </summary>
    public static class PresentationFrameworkShim
    {
        private static Assembly _assembly;

        static PresentationFrameworkShim()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                if (!args.Name.StartsWith("PresentationFramework,")) return null;
                if (_assembly != null) return _assembly;
                var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(args.Name), AssemblyBuilderAccess.Run);
                var module = builder.DefineDynamicModule("PresentationFramework");
                module.DefineType("System.Windows.Window", TypeAttributes.Public, DefineFrameworkElement(module)).CreateType();
                module.DefineType("System.Windows.Controls.ValidationRule", TypeAttributes.Public | TypeAttributes.Abstract).CreateType();
                foreach (var control in new[] { "Grid", "Border", "ComboBox", "UserControl", "Canvas" })
                    module.DefineType("System.Windows.Controls." + control, TypeAttributes.Public).CreateType();
                module.DefineType("System.Windows.Data.CompositeCollection", TypeAttributes.Public).CreateType();
                DefineValidationResult(module);
                return _assembly = builder;
            };
        }

        /// <summary>
        /// The Optimise service's method names the data context of its missing-materials window,
        /// which it makes only when materials are missing: a setter that keeps nothing.
        /// </summary>
        private static Type DefineFrameworkElement(ModuleBuilder module)
        {
            var type = module.DefineType("System.Windows.FrameworkElement", TypeAttributes.Public);
            type.DefineMethod("set_DataContext", MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, null, new[] { typeof(object) })
                .GetILGenerator().Emit(OpCodes.Ret);
            return type.CreateType();
        }

        /// <summary>
        /// The panel's dimension check answers with a ValidationResult, which the item's own
        /// validation reads: this one keeps what it was made with.
        /// </summary>
        private static void DefineValidationResult(ModuleBuilder module)
        {
            var type = module.DefineType("System.Windows.Controls.ValidationResult", TypeAttributes.Public);
            var isValid = type.DefineField("_isValid", typeof(bool), FieldAttributes.Private);
            var il = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new[] { typeof(bool), typeof(object) }).GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(object).GetConstructor(Type.EmptyTypes));
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Stfld, isValid);
            il.Emit(OpCodes.Ret);
            var getter = type.DefineMethod("get_IsValid", MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, typeof(bool), Type.EmptyTypes);
            il = getter.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, isValid);
            il.Emit(OpCodes.Ret);
            type.DefineProperty("IsValid", PropertyAttributes.None, typeof(bool), null).SetGetMethod(getter);
            type.CreateType();
        }

        /// <summary>
        /// Runs the static constructor once, before the host assembly's types are read.
        /// </summary>
        public static void Install()
        {
        }
    }
}
