#pragma warning disable
namespace Embedded
{
    using System;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Contains embedded data.
    /// </summary>
    internal sealed class EmbeddedDataReader
    {
        /// <summary>
        /// Contains embedded data.
        /// </summary>
        internal static readonly byte[] embeddedData;

        /// <summary>
        /// Initializes static members of the <see cref="EmbeddedDataReader"/> class.
        /// </summary>
        static EmbeddedDataReader()
        {
            // This check runs only once per AppDomain, because it is inside the static
            // constructor.
            if (embeddedData == null)
            {
                string s = "TWF4Q3V0LlJlcG9ydHMuTGFiZWxTaW1wbGlmaWVkUmVwb3J0JQ==";
                // The Base64 text decodes to the manifest resource name. It has to stay identical
                // to the embedded resource's name, or GetManifestResourceStream returns null.
                byte[] bytes = Convert.FromBase64String(s);
                s = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                var stream = assembly.GetManifestResourceStream(s);
                // All typed reads below index into this buffer. Every ReadXxx offset assumes the
                // layout this call produces.
                embeddedData = c836d5a37927ec1bac15daec53f8ce309.c6a994730611b788a557393cfba3eb00f(97L, stream);
            }
        }

        /// <summary>
        /// Reads int from the embedded data.
        /// </summary>
        /// <param name="offset">Offset in embedded data.</param>
        /// <returns>An int.</returns>
        internal static int ReadInt32(int offset) => BitConverter.ToInt32(embeddedData, offset);

        /// <summary>
        /// Reads long from the embedded data.
        /// </summary>
        /// <param name="offset">Offset in embedded data.</param>
        /// <returns>An long.</returns>
        internal static long ReadInt64(int offset) => BitConverter.ToInt64(embeddedData, offset);

        /// <summary>
        /// Reads float from the embedded data.
        /// </summary>
        /// <param name="offset">Offset in embedded data.</param>
        /// <returns>An float.</returns>
        internal static float ReadSingle(int offset) => BitConverter.ToSingle(embeddedData, offset);

        /// <summary>
        /// Reads double from the embedded data.
        /// </summary>
        /// <param name="offset">Offset in embedded data.</param>
        /// <returns>An double.</returns>
        internal static double ReadDouble(int offset) => BitConverter.ToDouble(embeddedData, offset);

        /// <summary>
        /// Reads byte array from the embedded data.
        /// </summary>
        /// <param name="target">Space to write bytes.</param>
        /// <param name="offset">Offset in embedded data.</param>
        internal static void CopyBlock(System.Array target, int offset)
        {
            int length = 0;
            // Length prefix with a clear high bit: a one-byte header holding a length from 0 to
            // 127. For example, 0x05 gives 5.
            if ((embeddedData[offset] & 128) == 0)
            {
                length = embeddedData[offset];
                offset++;
            }
            else if ((embeddedData[offset] & 64) == 0)
            {
                // Bits 10 give a two-byte header with 14 bits of length. For example, bytes 0x81
                // 0x02 give (1 << 8) | 2 = 258.
                length = (embeddedData[offset] & ~128) << 8;
                length |= embeddedData[offset + 1];
                offset += 2;
            }
            else
            {
                // Bits 11 give a four-byte header whose low 6 bits are the top of a 30-bit length.
                length = (embeddedData[offset] & ~192) << 24;
                length |= embeddedData[offset + 1] << 16;
                length |= embeddedData[offset + 2] << 8;
                length |= embeddedData[offset + 3];
                offset += 4;
            }

            // A zero length leaves target untouched.
            if (length < 1) return;
            // The length is in bytes, not elements, so target must be large enough to hold that
            // many bytes or BlockCopy throws.
            Buffer.BlockCopy(embeddedData, offset, target, 0, length);
        }
    }
}
#pragma warning restore
