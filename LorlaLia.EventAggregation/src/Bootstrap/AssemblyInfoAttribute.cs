using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Markup;
[assembly: CLSCompliant(true)]
[assembly: Guid("b23ed9c2-af64-474b-8b8e-cfe79c6d841a")]

[assembly: AssemblyCopyright("Copyright ©  2012")]

[assembly: AssemblyDescription("...")]

[assembly: AssemblyFileVersion("2.8.1.83")]

[assembly: AssemblyProduct("LorlaLia")]

[assembly: AssemblyTitle("EventAggregation")]

[assembly: AssemblyTrademark("")]

[assembly: AssemblyVersion("2.8.1.83")]

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Bootstrap {
    internal class AssemblyInfoAttribute : Attribute {
        public AssemblyInfoAttribute(string str) {
        }
    }
}
