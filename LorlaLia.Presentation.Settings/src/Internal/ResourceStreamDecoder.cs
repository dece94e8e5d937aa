/*
 * Turns a packed byte stream back into its payload. TryRead skips a three-byte header and reads a
 * flag byte. It can then DES-decrypt the rest into one static buffer and inflate that into a
 * second one; with neither flag set, it returns the remaining bytes unchanged. Because the buffers
 * are static and shared, ReadSynchronized runs under a lock, and Read retries without the lock if
 * the locked call throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Reflection;

namespace LorlaLia.Presentation.Settings.Internal
{
    internal class ResourceStreamDecoder
    {
        // maximum number of bytes to allocate for a decompressed image
        // change these values to alter the maximum amount of memory a decompression job will allocate
        static readonly int _MaxCapacityDeflate = int.MinValue;
        static readonly int _MaxCapacityCrypto = int.MaxValue;
        static readonly object _sync = new object();
        static readonly byte _args = (byte)0;
        // variable declarations
        static readonly MemoryStream baseStrmPass3 = new MemoryStream(0);
        /// <summary>
        /// Receives the decrypted bytes. It is then rewound and becomes the input for the inflate
        /// step.
        /// </summary>
        static readonly MemoryStream msCrypto = new MemoryStream(0);

        /// <summary>
        /// Returns the text before the first comma of the full name, so "Lib, Version=..." gives
        /// "Lib"; a name with no comma comes back whole.
        /// </summary>
        private static string GetExecutingAssemblyName(Assembly CurrentAssembly)
        {
            string temp_fullName = CurrentAssembly.FullName;
            int firstCommaIndex = temp_fullName.IndexOf(',');
            if (firstCommaIndex >= 0)
                temp_fullName = temp_fullName.Substring(0, firstCommaIndex);
            return temp_fullName;
        }

        /// <summary>
        /// Returns null when the full name has no token, when the token reads null, or when parsing
        /// throws, since every exception is swallowed.
        /// </summary>
        private static byte[] GetKeyFromStrongName(Assembly assembly)
        {
            try
            {
                string sn = assembly.FullName;
                int keyStart = sn.IndexOf("PublicKeyToken=");
                if (keyStart < 0)
                {
                    keyStart = sn.IndexOf("publickeytoken=");
                    if (keyStart < 0) return null;
                }
                // 15 is the length of "PublicKeyToken=", so keyStart now points at the first hex
                // digit.
                keyStart += 15;
                if (sn[keyStart] == 'n' || sn[keyStart] == 'N') return null;
                string pkts = sn.Substring(keyStart, 16);
                long keyNumber = long.Parse(pkts, System.Globalization.NumberStyles.HexNumber);
                byte[] key = BitConverter.GetBytes(keyNumber);
                // On a little-endian machine, reversing restores the written order: token
                // 0123456789abcdef becomes bytes 01 23 45 67 89 ab cd ef.
                Array.Reverse(key);
                return key;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// The lock keeps two callers from writing into the shared buffers at once.
        /// </summary>
        internal static byte[] ReadSynchronized(Stream stream)
        {
            lock (_sync)
            {
                return TryRead(97, stream);
            }
        }

        /// <summary>
        /// After an exception, the retry reads on from the current stream position, which the first
        /// attempt has already moved.
        /// </summary>
        internal static byte[] Read(long reserved, Stream stream)
        {
            try
            {
                return ReadSynchronized(stream);
            }
            catch
            {
                return TryRead(97, stream);
            }
        }

        internal static byte[] TryRead(long reserved, object argsobj)
        {
            Stream baseStrmPass1 = argsobj as Stream;
            Stream baseStrmPass2 = baseStrmPass1;
            MemoryStream baseStrmPass4 = null;
            // The loop runs for num 1, 2 and 3, which discards three header bytes.
            int num = 1;
            while (num < 4)
            {
                int t = baseStrmPass1.ReadByte();
                num++;
            }
            ushort bits = (ushort)baseStrmPass1.ReadByte();
            // Flags are stored inverted: a stored byte 0xF5 inverts to low byte 0x0A, which sets
            // both 2 (decrypt) and 8 (inflate). At end of stream, ReadByte gives -1, which inverts
            // to 0 and selects neither step.
            bits = (ushort)~bits;
            if ((bits & 2) != 0)
            {
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                byte[] keyIV = new byte[8];
                int readIV = baseStrmPass1.Read(keyIV, 0, 8);
                dsp.IV = keyIV;
                byte[] keyb = new byte[8];
                int readKEY = baseStrmPass1.Read(keyb, 0, 8);
                bool allZero = true;
                foreach (byte b in keyb)
                    if (b != 0)
                    {
                        allZero = false;
                        break;
                    }
                // If the stored key bytes are all zero, the executing assembly's public key token
                // is used as the key instead.
                if (allZero) keyb = GetKeyFromStrongName(Assembly.GetExecutingAssembly());
                dsp.Key = keyb;
                if (msCrypto == null)
                    if (_MaxCapacityCrypto == int.MaxValue)
                        msCrypto.Capacity = (int)baseStrmPass1.Length;
                    else
                        msCrypto.Capacity = _MaxCapacityCrypto;
                msCrypto.Position = 0L;
                ICryptoTransform crpty = dsp.CreateDecryptor();
                int blockSizeBytes = crpty.InputBlockSize;
                int outputSize1 = crpty.OutputBlockSize;
                byte[] inputBlock = new byte[crpty.OutputBlockSize];
                byte[] decryptBlock = new byte[crpty.InputBlockSize];
                int num4 = (int)baseStrmPass1.Position;
                // The loop takes a block only while more than a full block remains, so the last
                // block always goes to TransformFinalBlock, which deals with the padding. With
                // length 44 and num4 at 20, the blocks at 20 and 28 go through the loop and the 8
                // bytes at 36 are finalized.
                while (num4 + blockSizeBytes < baseStrmPass1.Length)
                {
                    baseStrmPass1.Read(decryptBlock, 0, blockSizeBytes);
                    int outSize1 = crpty.TransformBlock(decryptBlock, 0, blockSizeBytes, inputBlock, 0);
                    msCrypto.Write(inputBlock, 0, outSize1);
                    num4 += blockSizeBytes;
                }
                int blocksize = baseStrmPass1.Read(decryptBlock, 0, (int)(baseStrmPass1.Length - num4));
                byte[] endBytes1 = crpty.TransformFinalBlock(decryptBlock, 0, (int)(baseStrmPass1.Length - num4));
                msCrypto.Write(endBytes1, 0, endBytes1.Length);
                baseStrmPass2 = msCrypto;
                baseStrmPass2.Position = 0L;
                baseStrmPass4 = msCrypto;
            }
            if ((bits & 8) != 0)
            {
                if (baseStrmPass3 == null)
                    if (_MaxCapacityDeflate == int.MinValue)
                        baseStrmPass3.Capacity = (int)baseStrmPass2.Length * 2;
                    else
                        baseStrmPass3.Capacity = _MaxCapacityDeflate;
                baseStrmPass3.Position = 0L;
                // This reads from the rewound decrypted buffer if DES ran, or else straight from
                // the input just after the header.
                DeflateStream ds = new DeflateStream(baseStrmPass2, CompressionMode.Decompress);
                int b = 1000;
                byte[] bt = new byte[b];
                int l3;
                // Copies in 1000-byte chunks and stops after the first read that returns fewer
                // than 1000 bytes.
                do
                {
                    l3 = ds.Read(bt, 0, b);
                    if (l3 > 0) baseStrmPass3.Write(bt, 0, l3);
                } while (l3 >= b);
                baseStrmPass4 = baseStrmPass3;
            }
            // If either step ran, the result is the last shared buffer written to.
            if (baseStrmPass4 != null) return baseStrmPass4.ToArray();
            byte[] remaining = new byte[baseStrmPass1.Length - baseStrmPass1.Position];
            baseStrmPass1.Read(remaining, 0, remaining.Length);
            return remaining;
        }
    }
}
