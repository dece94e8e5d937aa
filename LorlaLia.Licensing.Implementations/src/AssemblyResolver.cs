/*
 * Its static constructor hooks two resolve handlers onto the application domain, then loads an
 * assembly by the name ResolveAssembly gives for the executing assembly and keeps it in
 * _resolvedAssembly.
 */
using System;
using System.Reflection;

namespace Licensing
{
    internal sealed partial class AssemblyResolver
    {
        private static readonly Assembly _resolvedAssembly;

        static AssemblyResolver()
        {
            // Both handlers are registered before the load below, so any resolve event that load
            // raises already reaches them.
            AssemblyResolveRegistrar.Invoke(AppDomainProvider.Invoke(), new ResolveEventHandler(ResolveEmbeddedAssembly));
            AssemblyResolveBinder.Invoke(AppDomainProvider.Invoke(), new ResolveEventHandler(ResolveAssembly));

            Assembly executingAssembly = ExecutingAssemblyProvider.Invoke();
            string assemblyName = ResolveAssembly(executingAssembly);
            _resolvedAssembly = AssemblyLoader.Invoke(assemblyName);
        }
    }
}
