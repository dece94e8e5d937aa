/*
 * Loads a byte table once from a manifest resource through Decompressor.Decompress, and returns
 * strings stored in it by byte offset.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Support
{
	internal class StringDecoder
	{
		static StringDecoder()
		{
			if ( StringDecoder.stringTable == null )
			{
				string @string = Encoding.UTF8.GetString( Convert.FromBase64String( "TWF4Q3V0LkxpY2Vuc2luZyQ=" ) );
				using ( Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream( @string ) )
				{
					StringDecoder.stringTable = Decompressor.Decompress( 97L, manifestResourceStream );
				}
			}
		}

		/// <summary>
		/// The index is a byte offset to a length prefix. A clear top bit means a one-byte length
		/// up to 127, top bits 10 mean a 14-bit length over two bytes, and top bits 11 mean a
		/// 30-bit length over four bytes. For example, bytes 0x81 0x02 give (0x01 &lt;&lt; 8) |
		/// 0x02 = 258. That many bytes are then read as UTF-16, so the string has half as many
		/// characters, and a zero length gives an empty string.
		/// </summary>
		internal static string DecodeString(int index)
		{
			int num;
			if ( ( ( int ) StringDecoder.stringTable[index] & 128 ) == 0 )
			{
				num = ( int ) StringDecoder.stringTable[index];
				index++;
			}
			else if ( ( ( int ) StringDecoder.stringTable[index] & 64 ) == 0 )
			{
				num = ( ( ( int ) StringDecoder.stringTable[index] & -129 ) << 8 );
				num |= ( int ) StringDecoder.stringTable[index + 1];
				index += 2;
			}
			else
			{
				num = ( ( ( int ) StringDecoder.stringTable[index] & -193 ) << 24 );
				num |= ( int ) StringDecoder.stringTable[index + 1] << 16;
				num |= ( int ) StringDecoder.stringTable[index + 2] << 8;
				num |= ( int ) StringDecoder.stringTable[index + 3];
				index += 4;
			}
			if ( num < 1 )
			{
				return string.Empty;
			}
			string @string = Encoding.Unicode.GetString( StringDecoder.stringTable, index, num );
			return string.Intern( @string );
		}

		internal static readonly byte[] stringTable;
	}
}
