/*
 * Keeps a native pointer and a ReleaseStrategy from its constructor. Dispose calls
 * CloseHandle(true), so a using block ends with that call.
 */
using System;

namespace Licensing
{
    internal sealed partial class ReleaseGuard : IDisposable
    {
        private IntPtr streamPtr;
        private ReleaseStrategy stgm;

        internal ReleaseGuard(IntPtr ppUnk, ReleaseStrategy stgm)
        {
            this.stgm = stgm;
            streamPtr = ppUnk;
        }

        public void Dispose()
        {
            CloseHandle(true);
        }
    }
}
