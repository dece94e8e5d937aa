using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Job.Tests
{
    /// <summary>
    /// Mono has no PresentationCore, and IDisplayItem names its ImageSource type, so no input item can
    /// be loaded there. For the test run only, this answers the load of PresentationCore with an
    /// empty ImageSource type; nothing in the tested paths reads an item's image.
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
                builder.DefineDynamicModule("PresentationCore")
                    .DefineType("System.Windows.Media.ImageSource", TypeAttributes.Public | TypeAttributes.Abstract).CreateType();
                return _assembly = builder;
            };
        }

        /// <summary>
        /// Runs the static constructor once, before the first input item is made.
        /// </summary>
        public static void Install()
        {
        }
    }
}
