/*
 * Checks a file's Authenticode trust through the WinVerifyTrust export of Wintrust.dll.
 */
using System;
using System.Runtime.InteropServices;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed partial class AuthenticodeTools : IAuthenticodeTools
    {
        [DllImport("Wintrust.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

        public bool IsTrusted(string fileName)
        {
            // True only when the verification result, read as an int, equals the value
            // EmbeddedPayload.GetValue(20) returns.
            return (int) WinVerifyTrust(fileName) == EmbeddedPayload.GetValue(20);
        }
    }
}
