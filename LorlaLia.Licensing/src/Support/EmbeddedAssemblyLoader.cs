/*
 * Hooks the application domain's assembly and resource resolution. A request for an assembly whose
 * name starts with this assembly's simple name plus '&' is loaded from a manifest resource of that
 * name, after Decompressor.Decompress. Resource requests are answered from the assembly loaded
 * under that name. The static constructor registers both handlers before loading that assembly,
 * and calling the empty Warmup is enough to run the constructor.
 */
using System;

namespace Support
{
	internal class EmbeddedAssemblyLoader
	{
		private static readonly System.Reflection.Assembly resourceAssembly;

		static EmbeddedAssemblyLoader()
		{
			System.AppDomain.CurrentDomain.ResourceResolve += new System.ResolveEventHandler(OnResourceResolve);
			System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(OnAssemblyResolve);
			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			string key = GetEmbeddedName(executingAssembly);
			// OnAssemblyResolve serves this load, which is why both handlers are attached first.
			resourceAssembly = System.Reflection.Assembly.Load(key);
		}

		public EmbeddedAssemblyLoader()
		{
		}

		internal static void Warmup()
		{
		}

		private static System.Reflection.Assembly OnAssemblyResolve(System.Object sender, System.ResolveEventArgs e)
		{
			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			string text = GetEmbeddedName(executingAssembly);
			if (e.Name.StartsWith(text))
			{
				System.IO.Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(text);
				byte[] buffer = Decompressor.Decompress(97L, manifestResourceStream);
				return System.Reflection.Assembly.Load(buffer);
			}
			return null;
		}

		private static string GetEmbeddedName(System.Reflection.Assembly assembly)
		{
			string fullName = assembly.FullName;
			int index = fullName.IndexOf(',');
			if (index >= 0)
			{
				fullName = fullName.Substring(0, index);
			}
			return fullName + '&';
		}

		private static System.Reflection.Assembly OnResourceResolve(System.Object sender, System.ResolveEventArgs e)
		{
			if (resourceAssembly != null)
			{
				string[] manifestResourceNames = resourceAssembly.GetManifestResourceNames();
				for (int i = 0; i < manifestResourceNames.Length; i++)
				{
					if (manifestResourceNames[i] == e.Name)
					{
						return resourceAssembly;
					}
				}
				return null;
			}
			// Reached only when resourceAssembly is null, so every resource lookup then fails.
			return resourceAssembly;
		}
	}
}
