/*
 * Sequentially laid out file-information block, copied into WinTrustState.DataPointer. The
 * constructor copies an optional subject GUID into unmanaged memory, and Dispose frees it again.
 */
using System;
using System.Runtime.InteropServices;

namespace Licensing
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct WinTrustFileInfo : IDisposable
    {
        public uint CbStruct;

        [MarshalAs(UnmanagedType.LPTStr)]
        public string FilePath;

        public IntPtr FileHandle;
        public IntPtr KnownSubject;

        public WinTrustFileInfo(string filePath, Guid subject)
        {
            // CbStruct holds the marshalled size of this struct itself, as the Win32
            // WINTRUST_FILE_INFO convention requires.
            CbStruct = (uint) Marshal.SizeOf(typeof (WinTrustFileInfo));
            FilePath = filePath;

            // Guid.Empty means no subject: KnownSubject stays zero and Dispose then frees nothing.
            if (subject != Guid.Empty)
            {
                KnownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (Guid)));
                Marshal.StructureToPtr(subject, KnownSubject, true);
            }
            else
            {
                KnownSubject = IntPtr.Zero;
            }

            FileHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Copies of this struct share the same KnownSubject pointer, so only one copy should own
        /// it and be disposed.
        /// </summary>
        public void Dispose()
        {
            if (KnownSubject != IntPtr.Zero)
            {
                Marshal.DestroyStructure(KnownSubject, typeof (Guid));
                Marshal.FreeHGlobal(KnownSubject);
            }
        }
    }
}
