/*
 * Loads a decoded byte table once from an embedded resource, found by a Base64-named manifest
 * entry and passed through ResourceDecoder.Decode, and serves strings out of it by byte offset.
 * GetString reads a length prefix at the offset, then decodes that many bytes as UTF-16 and
 * interns the result.
 */
using System;
namespace Bootstrap {
	internal class StringTable
	{
			
		internal static readonly byte[] data;
			
		static StringTable()
		{
			if (StringTable.data == null)
			{
				string text = "TWF4Q3V0LkV2ZW50QWdncmVnYXRpb24k";
				byte[] array = Convert.FromBase64String(text);
				text = System.Text.Encoding.UTF8.GetString(array, 0, array.Length);
				System.IO.Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
				StringTable.data = ResourceDecoder.Decode(97L, manifestResourceStream);
			}
		}
			
		internal static string GetString(int offset)
		{
			int num = 0;
			// The prefix is 1, 2 or 4 bytes and counts bytes, not characters. For example, 0x05
			// gives length 5, and 0x81 0x02 gives (1<<8)|2 = 258. A leading 11 bit pair gives a
			// 30-bit length.
			if ((StringTable.data[offset] & 128) == 0)
			{
				num = (int)StringTable.data[offset];
				offset++;
			}
			else if ((StringTable.data[offset] & 64) == 0)
			{
				num = ((int)(StringTable.data[offset] & 127) << 8);
				num |= (int)StringTable.data[offset + 1];
				offset += 2;
			}
			else
			{
				num = ((int)(StringTable.data[offset] & 63) << 24);
				num |= (int)StringTable.data[offset + 1] << 16;
				num |= (int)StringTable.data[offset + 2] << 8;
				num |= (int)StringTable.data[offset + 3];
				offset += 4;
			}
			// A zero length returns the empty string without reading further.
			if (num < 1)
			{
				return string.Empty;
			}
			string @string = System.Text.Encoding.Unicode.GetString(StringTable.data, offset, num);
			return string.Intern(@string);
		}
	}
}
