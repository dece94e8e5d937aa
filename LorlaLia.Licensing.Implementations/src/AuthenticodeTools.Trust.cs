using System;
using System.Runtime.InteropServices;

namespace Licensing
{
    public sealed partial class AuthenticodeTools
    {
        private static readonly Guid GenericVerifyAction = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        private static uint WinVerifyTrust(string fileName)
        {
            using (var fileInfo = new WinTrustFileInfo(fileName, Guid.Empty))
            using (var state = new WinTrustState(fileInfo))
            {
                IntPtr action = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (Guid)));
                IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (WinTrustState)));
                try
                {
                    Marshal.StructureToPtr(GenericVerifyAction, action, false);
                    Marshal.StructureToPtr(state, data, false);
                    return WinVerifyTrust(IntPtr.Zero, action, data);
                }
                finally
                {
                    Marshal.FreeHGlobal(action);
                    Marshal.FreeHGlobal(data);
                }
            }
        }
    }
}
