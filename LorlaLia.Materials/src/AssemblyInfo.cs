using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

[assembly: AssemblyConfiguration("")]
[assembly: AssemblyVersion("2.8.1.83")]
[assembly: AssemblyFileVersion("2.8.1.83")]
