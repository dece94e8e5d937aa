/*
 * Loads an assembly carried as a manifest resource when the static constructor runs. The
 * constructor subscribes both resolve handlers first, and then loads an assembly named after the
 * executing assembly plus '&'. That load raises AssemblyResolve, which reads the matching
 * resource, passes it through ResourceStreamDecoder.Decode and loads the returned bytes.
 * Later resource lookups are answered by the loaded assembly whenever it contains a resource with
 * the requested name.
 */
using System;
using System.Reflection;
using LorlaLia.OptimizationRender.Protection;


namespace A
{
    internal class EmbeddedAssemblyLoader
    {
        private static readonly Assembly embeddedAssembly;
        static EmbeddedAssemblyLoader()
        {
            AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
            var executingAssembly = Assembly.GetExecutingAssembly();
            var resourceName = GetResourceName(executingAssembly);
            embeddedAssembly = Assembly.Load(resourceName);
        }
        /// <summary>
        /// Empty on purpose: calling it forces the static constructor to run, and it runs only
        /// once.
        /// </summary>
        internal static void Initialize() { }
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            var resourceName = GetResourceName(executingAssembly);
            // Other names return null, which leaves them to other handlers and normal probing.
            if (args.Name.StartsWith(resourceName))
            {
                var stream = executingAssembly.GetManifestResourceStream(resourceName);
                var assemblyBytes = ResourceStreamDecoder.Decode(97L, stream);
                return Assembly.Load(assemblyBytes);
            }
            return null;
        }
        private static string GetResourceName(Assembly assembly) {
            var s = assembly.FullName;
            var commaIndex = s.IndexOf(',');
            if (commaIndex >= 0)
                s = s.Substring(0, commaIndex);
            return s + '&';
        }
        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args) {
            if (embeddedAssembly != null)
            {
                var resourceNames = embeddedAssembly.GetManifestResourceNames();
                foreach (var name in resourceNames) {
                    if (name == args.Name)
                        return embeddedAssembly;
                }
                return null;
            }
            // Here embeddedAssembly is null, as it also is while the static constructor is still
            // loading it.
            return embeddedAssembly;
        }
    }
}
