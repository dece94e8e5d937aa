/*
 * Stand-in for the reader of this assembly's merged (embedded) assemblies. Those blobs are not in
 * the project, so it decodes nothing and fails as reading a missing blob would.
 */
using System;
using System.IO;

namespace MergedAssemblies
{
	internal static class MergedResourceReader
	{
		internal static byte[] ReadAll(long key, Stream stream)
		{
			throw new InvalidOperationException("The merged assemblies of this assembly are not in the project.");
		}
	}
}
