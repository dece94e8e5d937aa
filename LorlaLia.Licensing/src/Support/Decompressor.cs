/*
 * Stand-in for the decoder of this assembly's hidden resources (its string table and embedded
 * assembly). Those blobs are not in the project, so it decodes nothing and fails as reading a
 * missing blob would.
 */
using System;
using System.IO;

namespace Support
{
	internal static class Decompressor
	{
		internal static byte[] Decompress( long key, Stream stream )
		{
			throw new InvalidOperationException( "The hidden resources of this assembly are not in the project." );
		}
	}
}
