using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyFileVersion("2.8.1.83")]
