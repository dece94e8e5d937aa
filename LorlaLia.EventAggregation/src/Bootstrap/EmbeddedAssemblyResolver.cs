/*
 * Hooks the app domain's assembly and resource resolution so that an assembly stored as a manifest
 * resource of this one can be loaded. The static constructor registers both handlers, then loads a
 * name built by GetResourceName. That load re-enters OnAssemblyResolve, which decodes the
 * same-named resource through ResourceDecoder and loads the bytes. OnResourceResolve then answers
 * resource requests by name from the loaded assembly. Initialize has an empty body, so calling it
 * only forces the static constructor to run.
 */
using System;
using System.IO;
using System.Reflection;

namespace Bootstrap {
    internal class EmbeddedAssemblyResolver {
        private static readonly Assembly resourceAssembly;

        static EmbeddedAssemblyResolver() {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string text = GetResourceName(executingAssembly);
            // The handlers must be registered before this line, because the name exists only as a
            // resource and can load only through OnAssemblyResolve.
            resourceAssembly = Assembly.Load(text);
        }

        public EmbeddedAssemblyResolver() {
        }

        internal static void Initialize() {
        }

        private static Assembly OnAssemblyResolve(object sender,
            ResolveEventArgs args) {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string text = GetResourceName(executingAssembly);
            if (args.Name.StartsWith(text)) {
                Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(text);
                byte[] buffer = ResourceDecoder.Decode(97L,
                    manifestResourceStream);
                return Assembly.Load(buffer);
            }

            return null;
        }

        private static string GetResourceName(Assembly assembly) {
            string text = assembly.FullName;
            int num = text.IndexOf(',');
            if (num >= 0) {
                text = text.Substring(0, num);
            }

            return text + '&';
        }

        private static Assembly OnResourceResolve(object sender,
            ResolveEventArgs args) {
            if (resourceAssembly != null) {
                // Returns the loaded assembly only when it lists exactly the requested resource
                // name. Otherwise it returns null so other handlers can answer.
                foreach (string text  in resourceAssembly.GetManifestResourceNames()) {
                    if (text == args.Name) {
                        return resourceAssembly;
                    }
                }

                return null;
            }

            return resourceAssembly;
        }
    }
}
