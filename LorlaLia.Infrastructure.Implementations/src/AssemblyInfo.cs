using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
[assembly:AssemblyTitle("LorlaLia.Infrastructure.Implementations")]
[assembly:AssemblyDescription("")]
[assembly:AssemblyConfiguration("")]
[assembly:AssemblyCompany("")]
[assembly:AssemblyProduct("LorlaLia.Infrastructure.Implementations")]
[assembly:AssemblyCopyright("Copyright ©  2017")]
[assembly:AssemblyTrademark("")]
[assembly:AssemblyCulture("")]
[assembly:ComVisible(false)]
[assembly:AssemblyVersion("2.9.6.6")]
[assembly:NeutralResourcesLanguage("en")]
