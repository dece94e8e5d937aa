using System.Reflection;

[assembly: AssemblyFileVersion("2.8.1.83")]
