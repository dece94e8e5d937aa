using System.Reflection;

[assembly: System.Reflection.AssemblyTitle("LorlaLia.Services")]
[assembly: System.Reflection.AssemblyProduct("LorlaLia.Services")]

[assembly: AssemblyVersion("2.8.1.83")]
