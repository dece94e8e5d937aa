using System;
using System.Runtime.InteropServices;

namespace Licensing
{
    internal enum ReleaseStrategy
    {
    }

    internal sealed partial class ReleaseGuard
    {
        private void CloseHandle(bool disposing)
        {
            if (streamPtr != IntPtr.Zero)
            {
                Marshal.Release(streamPtr);
                streamPtr = IntPtr.Zero;
            }
        }
    }
}
