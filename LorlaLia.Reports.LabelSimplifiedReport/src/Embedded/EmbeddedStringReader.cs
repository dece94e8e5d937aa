/*
 * Loads a byte block from a manifest resource of the executing assembly once, in the static
 * constructor, and serves length-prefixed UTF-16 strings out of it by byte offset. Callers such as
 * LabelSimplifiedReport pass fixed offsets, so each offset must point at the start of a length
 * prefix.
 */
#pragma warning disable
namespace Embedded
{
    using System;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Contains embedded strings.
    /// </summary>
    internal sealed class EmbeddedStringReader
    {
        /// <summary>
        /// Contains embedded strings.
        /// </summary>
        internal static readonly byte[] embeddedData;

        /// <summary>
        /// Initializes static members of the <see cref="EmbeddedStringReader"/> class.
        /// </summary>
        static EmbeddedStringReader()
        {
            if (embeddedData == null)
            {
                // The resource name is kept as Base64 text and decoded to UTF-8 before lookup, so
                // the stored text must decode to the exact manifest resource name.
                string s = "TWF4Q3V0LlJlcG9ydHMuTGFiZWxTaW1wbGlmaWVkUmVwb3J0JA==";
                byte[] bytes = Convert.FromBase64String(s);
                s = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                var stream = assembly.GetManifestResourceStream(s);
                embeddedData = c836d5a37927ec1bac15daec53f8ce309.c6a994730611b788a557393cfba3eb00f(97L, stream);
            }
        }

        /// <summary>
        /// Reads string from the embedded strings.
        /// </summary>
        /// <param name="offset">Offset in embedded strings.</param>
        /// <returns>The string.</returns>
        internal static string ReadInternedString(int offset)
        {
            int length = 0;
            // The prefix has variable width: with the top bit clear, one byte gives 0 to 127; with
            // the top bits 10, two big-endian bytes give 14 bits; otherwise four bytes give 30
            // bits. For example, 0x81 0x04 gives (1 << 8) | 4 = 260.
            if ((embeddedData[offset] & 128) == 0)
            {
                length = embeddedData[offset];
                offset++;
            }
            else if ((embeddedData[offset] & 64) == 0)
            {
                length = (embeddedData[offset] & ~128) << 8;
                length |= embeddedData[offset + 1];
                offset += 2;
            }
            else
            {
                length = (embeddedData[offset] & ~192) << 24;
                length |= embeddedData[offset + 1] << 16;
                length |= embeddedData[offset + 2] << 8;
                length |= embeddedData[offset + 3];
                offset += 4;
            }

            // The length counts bytes, not characters: Encoding.Unicode is UTF-16 little-endian,
            // so a length of 10 yields a 5-character string. A zero length returns the empty
            // string without decoding, and interning makes repeated reads share one instance.
            if (length < 1) return string.Empty;
            var s = Encoding.Unicode.GetString(embeddedData, offset, length);
            return string.Intern(s);
        }
    }
}
#pragma warning restore
