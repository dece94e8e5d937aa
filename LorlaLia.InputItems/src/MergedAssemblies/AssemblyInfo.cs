using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("LorlaLia.InputItems")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("2edda772-0318-45a7-b012-846b2d6f104a")]

// Version information for an assembly consists of the following four values:
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("2.8.1.75")]

// Merged Assemblies
namespace MergedAssemblies
{
	[System.AttributeUsage(System.AttributeTargets.All)]
	internal class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
namespace MergedAssemblies
{
	internal class MergedAssemblyLoader
	{
		/// <summary>
		/// The merged assembly.
		/// </summary>
		private static readonly System.Reflection.Assembly mergedAssembly;

		static MergedAssemblyLoader()
		{
			System.AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
			System.AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			string resourceName = GetResourceName(assembly);
			mergedAssembly = System.Reflection.Assembly.Load(resourceName);
		}

		public MergedAssemblyLoader()
		{
		}

		internal static void Initialize()
		{
		}

		/// <summary>
		/// Called by the <see cref="AppDomain.AssemblyResolve" /> when the executing assembly has a reference to an assembly contained in this assembly.
		/// </summary>
		private static System.Reflection.Assembly OnAssemblyResolve(object sender, System.ResolveEventArgs e)
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			string prefix = GetResourceName(assembly);

			if (e.Name.StartsWith(prefix))
			{
				System.IO.Stream stream = assembly.GetManifestResourceStream(prefix);
				byte[] data = MergedResourceReader.ReadAll(97L, stream);
				return System.Reflection.Assembly.Load(data);
			}

			return null;
		}

		/// <summary>
		/// Get the assembly name from an AssemblyName.
		/// This function also appends the '&' character the end of the assembly name.
		/// </summary>
		private static string GetResourceName(System.Reflection.Assembly assembly)
		{
			string name = assembly.FullName;
			int index = name.IndexOf(',');

			if (index >= 0)
				name = name.Substring(0, index);

			return name + '&';
		}

		/// <summary>
		/// Called by the <see cref="AppDomain.ResourceResolve" /> when the CLR cannot resolve a reference to a manifest resource because it doesn't belong in this assembly. This function maps the call to a resource contained in one of the merged assemblies.
		/// </summary>
		private static System.Reflection.Assembly OnResourceResolve(object sender, System.ResolveEventArgs e)
		{
			if (mergedAssembly != null)
			{
				string[] names = mergedAssembly.GetManifestResourceNames();

				foreach (string name in names)
					if (name == e.Name)
						return mergedAssembly;

				return null;
			}

			return mergedAssembly;
		}
	}
}
