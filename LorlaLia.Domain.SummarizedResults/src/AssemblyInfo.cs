using System.Reflection;

[assembly: AssemblyConfiguration("Release")]
[assembly: AssemblyTitle("LorlaLia.Domain.SummarizedResults")]
