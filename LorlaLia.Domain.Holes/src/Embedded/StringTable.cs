/*
 * Loads a byte pool once from an embedded manifest resource, decoded by ResourceDecoder. Strings
 * are then read from that pool by byte offset, each as a length prefix followed by UTF-16 bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Embedded
{
    internal class StringTable
    {
        internal static readonly byte[] stringPool;

        /// <summary>
        /// The resource name is stored as base64 and is decoded as UTF-8 before the lookup.
        /// </summary>
        static StringTable()
        {
            if (stringPool == null)
            {
                string s = "TWF4Q3V0LkRvbWFpbi5Ib2xlcyQ=";
                byte[] bytes = Convert.FromBase64String(s);
                s = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(s);
                stringPool = ResourceDecoder.DecodeResource(97L, stream);
            }
        }

        /// <summary>
        /// Index is the byte offset of a length prefix. If the high bit is clear, the prefix is one
        /// byte. If the top bits are 10, the length is the first byte's low bits followed by the
        /// next byte, so 0x81 0x02 gives 258. Otherwise it uses four bytes. The length counts
        /// bytes, so a length of 6 reads three characters.
        /// </summary>
        internal static string ReadString(int index)
        {
            int length = 0;
            if ((stringPool[index] & 128) == 0)
            {
                length = stringPool[index];
                index++;
            }
            else if ((stringPool[index] & 64) == 0)
            {
                length = ((stringPool[index] & 127) << 8);
                length |= stringPool[index + 1];
                index += 2;
            }
            else
            {
                length = ((stringPool[index] & 63) << 24);
                length |= stringPool[index + 1] << 16;
                length |= stringPool[index + 2] << 8;
                length |= stringPool[index + 3];
                index += 4;
            }
            if (length < 1)
            {
                return string.Empty;
            }
            string value = Encoding.Unicode.GetString(stringPool, index, length);
            // Interning returns the one shared instance for equal strings.
            return string.Intern(value);
        }
    }
}
