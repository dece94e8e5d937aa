/*
 * Turns an embedded resource stream into plain bytes. It skips a three-byte header and reads a
 * bit-inverted flag byte. Depending on the flags, the rest of the stream is DES-decrypted and/or
 * Deflate-inflated into two static MemoryStreams shared by every call. If neither flag is set, the
 * bytes after the header are returned unchanged. Callers go through Decode or DecodeSynchronized,
 * which hold a single lock object while DecodeCore writes into the shared buffers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Reflection;

namespace LorlaLia.OptimizationRender.Protection
{
    internal class ResourceStreamDecoder
    {
        /// <summary>
        /// Creates the two empty shared output buffers and the lock object that serializes access
        /// to them.
        /// </summary>
        static ResourceStreamDecoder()
        {
            DecryptedBuffer = null;
            InflatedBuffer = null;
            DecryptedCapacity = int.MaxValue;
            InflatedCapacity = int.MinValue;
            DecryptedBuffer =
 new System.IO.MemoryStream(0);
            InflatedBuffer =
 new System.IO.MemoryStream(0);
            SyncRoot = new object();
        }



        /// <summary>
        /// Returns the simple name, meaning everything before the first comma of the full name. If
        /// the name has no comma, it is returned whole: "Foo, Version=..." gives "Foo".
        /// </summary>
        private static string GetAssemblyShortName(System.Reflection.Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex;
            commaIndex = name.IndexOf(',');
            if (commaIndex >= 0) name = name.Substring(0, commaIndex);
            return name;
        }


        /// <summary>
        /// Parses the 16 hex digits after the public key token marker into 8 bytes. It returns null
        /// when the marker is missing, when the token text starts with n or N, or when any step
        /// throws, since every exception is swallowed.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string name = assembly.FullName;
                int tokenIndex = name.IndexOf("PublicKeyToken=");
                if (tokenIndex < 0)
                {
                    tokenIndex = name.IndexOf("publickeytoken=");
                }
                if (tokenIndex < 0) return null;
                // 15 is the length of "PublicKeyToken=", so the index moves to the first character
                // of the token value.
                tokenIndex = tokenIndex + 15;
                if (name[tokenIndex] == 'n' || name[tokenIndex] == 'N') return null;
                string tokenText = name.Substring(tokenIndex, 16);
                long tokenValue = long.Parse(tokenText,
 System.Globalization.NumberStyles.HexNumber);
                // BitConverter gives the long's bytes in machine order (little-endian on usual
                // platforms), and reversing puts them back in the order the hex text lists them.
                byte[] token = System.BitConverter.GetBytes(tokenValue);
                System.Array.Reverse(token);
                return token;
            }
            catch
            {
            }
            return null;
        }


        /// <summary>
        /// The lock is held for the whole decode because DecodeCore rewrites the static buffers,
        /// and two threads interleaving would mix their output.
        /// </summary>
        internal static byte[] DecodeSynchronized(System.IO.Stream stream)
        {
            object gate;
            object syncRoot = SyncRoot;
            gate = syncRoot;
            System.Threading.Monitor.Enter(gate);
            try
            {
                return DecodeCore(97L, stream);
            }
            finally
            {
                System.Threading.Monitor.Exit(gate);
            }
        }


        /// <summary>
        /// Tries the locked path first; if that throws, DecodeCore is called again directly on the
        /// same stream without the lock.
        /// </summary>
        internal static byte[] Decode(long seed, System.IO.Stream stream)
        {
            try
            {
                return
 DecodeSynchronized(stream);
            }
            catch
            {
                return DecodeCore(97L, stream);
            }

        }


        private static readonly object SyncRoot;
        /// <summary>
        /// Expects this stream layout: three ignored bytes, one flag byte stored complemented, then
        /// for encrypted data an 8-byte IV, an 8-byte key and the ciphertext. Compressed data
        /// follows the same layout, and inflation runs after decryption. The result is always a new
        /// array copied from a buffer or read from the stream.
        /// </summary>
        internal static byte[] DecodeCore(long seed, object source)
        {
            System.IO.Stream input = source as System.IO.Stream;
            System.IO.Stream current = input;
            System.IO.MemoryStream result = null;
            int index;
            for (index = 1; index <= 3; index ++) { input.ReadByte(); }
            // At end of stream ReadByte returns -1, which casts to 0xFFFF and inverts to 0, so no
            // flag is set and the remaining-bytes path runs.
            ushort flags = (ushort)input.ReadByte();
            // Example: a stored byte of 0xF5 becomes 0xFF0A after inversion; both bit 2 and bit 8
            // are set, so the data is decrypted and then inflated.
            flags = (ushort)~flags;
            if ((flags & 2) != 0)
            {
                System.Security.Cryptography.DESCryptoServiceProvider des =
     new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] iv = new byte[7 + 1];
                // DES uses 8-byte blocks and 8-byte keys, so the IV and key are read as eight
                // bytes each, straight after the flag byte.
                input.Read(iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[7 + 1];
                int keyRead = input.Read(key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte keyByte in key)
                {
                    if (keyByte !=
            0) { keyIsEmpty = false; break; }
                }
                // When every key byte read from the stream is zero, the key comes from the
                // executing assembly's public key token instead.
                if (keyIsEmpty) key = GetPublicKeyToken(System.Reflection.Assembly.GetExecutingAssembly());
                des.Key = key;
                if (DecryptedBuffer == null)
                {
                    if (DecryptedCapacity == int.MaxValue)
                    {
                        DecryptedBuffer.Capacity = (int)input.Length;
                    }
                    else
                    {
                        DecryptedBuffer.Capacity = DecryptedCapacity;
                    }
                }
                // Writing restarts at offset 0 of the shared buffer for each decode.
                DecryptedBuffer.Position = 0L;
                System.Security.Cryptography.ICryptoTransform decryptor = des.CreateDecryptor();
                int inputBlockSize = decryptor.InputBlockSize;
                int
      outputBlockSize = decryptor.OutputBlockSize;
                byte[] outputBlock, inputBlock;
                outputBlock = new byte[decryptor.OutputBlockSize];
                inputBlock = new byte[decryptor.InputBlockSize];
                int position, written;
                position = (int)input.Position;
                // Only full blocks with at least one more byte after them are transformed here, so
                // the final block is left for TransformFinalBlock, which removes padding. Example
                // with 8-byte blocks, data starting at 17 and length 41: the loop handles 17 and
                // 25, stops at 33 because 33+8 is not below 41, and the final call covers bytes 33
                // to 40.
                while (position + inputBlockSize < input.Length)
                {
                    int blockRead = input.Read(inputBlock, 0, inputBlockSize);
                    written = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    DecryptedBuffer.Write(outputBlock, 0, written);
                    position = position + inputBlockSize;
                }
                int lastRead = input.Read(inputBlock, 0, (int)(input.Length - position));
                byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(input.Length - position));
                DecryptedBuffer.Write(finalBlock, 0, finalBlock.Length);
                // Later stages read the decrypted bytes from their start rather than the original
                // stream.
                current = DecryptedBuffer;
                current.Position = 0L;
                result = DecryptedBuffer;
            }
            // Inflates from current, which is the rewound decrypted buffer when bit 2 was set, or
            // otherwise the input stream just past the flag byte.
            if ((flags & 8) != 0)
            {
                if (InflatedBuffer == null)
                {
                    if (InflatedCapacity
                == int.MinValue)
                    {
                        InflatedBuffer.Capacity = (int)current.Length * 2;
                    }
                    else
                    {
                        InflatedBuffer.Capacity = InflatedCapacity;
                    }
                }
                InflatedBuffer.Position = 0L;
                System.IO.Compression.DeflateStream inflater =
     new System.IO.Compression.DeflateStream(current, System.IO.Compression.CompressionMode.Decompress);
                // Reads in 1000-byte chunks and stops after the first read that returns fewer than
                // 1000 bytes.
                int chunkSize = 1000;
                byte[] chunk = new byte[chunkSize];
                int read;
                do
                {
                    read = inflater.Read(chunk, 0, chunkSize);
                    if (read > 0) InflatedBuffer.Write(chunk, 0, read);
                }
                while (read >= chunkSize);
                result = InflatedBuffer;
            }
            // ToArray copies the buffer's contents, so the caller gets its own array while the
            // buffer stays shared.
            if (result != null) return result.ToArray();
            // With neither flag set, everything after the four header bytes is returned as read.
            byte[] remaining = new byte[input.Length - input.Position];
            int remainingRead;
            remainingRead = input.Read(remaining, 0, remaining.Length);
            return remaining;
        }


        private static readonly int DecryptedCapacity;
        private static readonly int InflatedCapacity;
        /// <summary>
        /// Output buffers reused across calls; their sharing is the reason for the lock in
        /// DecodeSynchronized.
        /// </summary>
        private static readonly System.IO.MemoryStream DecryptedBuffer;
        private static readonly System.IO.MemoryStream InflatedBuffer;
        private static readonly byte Reserved;
    }
}
