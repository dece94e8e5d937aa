using System.Reflection;

[assembly: AssemblyTitle ("LorlaLia.InputItems.Plugins.Hardware")]
[assembly: AssemblyDescription ("")]
[assembly: AssemblyConfiguration ("")]
[assembly: AssemblyVersion ("2.8.1.83")]
