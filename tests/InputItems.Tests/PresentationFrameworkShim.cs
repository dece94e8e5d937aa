using System;
using System.Reflection;
using System.Reflection.Emit;

namespace InputItems.Tests
{
    /// <summary>
    /// Mono has no PresentationFramework either. The plug-in finder's catalog of the host assembly
    /// reads all its types, and the host's one view derives from WPF's Window; for the test run only,
    /// this answers that load with an empty Window. The tested paths never make a view.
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
                builder.DefineDynamicModule("PresentationFramework").DefineType("System.Windows.Window", TypeAttributes.Public).CreateType();
                return _assembly = builder;
            };
        }

        /// <summary>
        /// Runs the static constructor once, before the host assembly's types are read.
        /// </summary>
        public static void Install()
        {
        }
    }
}
