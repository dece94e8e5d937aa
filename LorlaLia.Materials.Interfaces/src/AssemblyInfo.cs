using System.Reflection;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("LorlaLia.Materials.Interfaces")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Microsoft")]
[assembly: AssemblyProduct("LorlaLia.Materials.Interfaces")]
[assembly: AssemblyCopyright("Copyright Â© Microsoft 2011")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: AssemblyVersion("2.8.1.83")]

[assembly: System.Reflection.AssemblyFileVersion("2.8.1.83")]
[assembly : System.Runtime.InteropServices.ComVisible(false)]
