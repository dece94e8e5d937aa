using System.Runtime.CompilerServices;

// Information about this assembly is defined by the following attributes.

[assembly: App.Diagnostics.AssemblyInfo ("1939D675-F983-4128-B348-C9D59B6F3DD8")]
namespace App.Diagnostics
{
	internal class AssemblyInfoAttribute : global::System.Attribute {
		public AssemblyInfoAttribute(string str) { }
	}
}
