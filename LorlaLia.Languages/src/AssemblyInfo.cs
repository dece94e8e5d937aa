using System.Reflection;

[assembly: AssemblyTitle("LorlaLia.Languages")]
[assembly: AssemblyVersion("2.8.1.83")]
[assembly: AssemblyFileVersion("2.8.1.83")]
