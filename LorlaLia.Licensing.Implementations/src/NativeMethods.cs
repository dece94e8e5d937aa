/*
 * Declares Win32 interop for this assembly: a sequential layout for process basic information,
 * delegate types for native functions reached through function pointers, and direct imports from
 * kernel32 and user32. A caller loads a module with LoadLibrary, then uses the GetProcAddress
 * overload whose return delegate matches the export it looks up.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{
    internal sealed class NativeMethods
    {
        /// <summary>
        /// Six pointer-sized fields in sequential order, matching the PROCESS_BASIC_INFORMATION
        /// layout; being a class, it is passed to native code as a pointer to these fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal sealed class ProcessBasicInformation
        {
            internal IntPtr reserved1;

            internal IntPtr pebBaseAddress;

            internal IntPtr reserved2;

            internal IntPtr reserved3;

            internal IntPtr uniqueProcessId;

            internal IntPtr inheritedFromUniqueProcessId;
        }

        /// <summary>
        /// Signature for a query that fills a ProcessBasicInformation; the length argument should
        /// be the marshalled size of that class.
        /// </summary>
        internal delegate int QueryProcessInformationDelegate(IntPtr ProcessHandle,
            int ProcessInformationClass, ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);

        /// <summary>
        /// Same query shape as the delegate above, but the result is written to a single uint
        /// through an out parameter.
        /// </summary>
        internal delegate int QueryProcessDebugPortDelegate(IntPtr ProcessHandle,
            int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);

        internal delegate int ParameterlessIntDelegate();

        internal delegate void OutputDebugStringDelegate([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);

        /// <summary>
        /// Matches a function taking a process handle and writing a BOOL result through a pointer,
        /// passed here as ref int.
        /// </summary>
        internal delegate int CheckRemoteDebuggerPresentDelegate(IntPtr hProcess, ref int pbDebuggerPresent);

        internal delegate int EnumWindowsCallbackDelegate(IntPtr wnd, IntPtr lParam);

        /// <summary>
        /// The callback passed in must stay referenced until the call returns, or the collector may
        /// free the delegate while native code still calls it.
        /// </summary>
        internal delegate int EnumWindowsDelegate(EnumWindowsCallbackDelegate lpEnumFunc, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint dwErrCode);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessId();

        /// <summary>
        /// SetLastError = true lets callers read the failure code with Marshal.GetLastWin32Error
        /// after a zero handle.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string libname);

        /// <summary>
        /// All GetProcAddress imports bind the same kernel32 export and differ only in the delegate
        /// type the returned pointer is marshalled to; a name paired with the wrong overload yields
        /// a delegate with the wrong signature.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern QueryProcessInformationDelegate GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern QueryProcessDebugPortDelegate GetProcAddressQueryInformation(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern ParameterlessIntDelegate GetProcAddressParameterless(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern OutputDebugStringDelegate GetProcAddressOutputDebugString(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern CheckRemoteDebuggerPresentDelegate GetProcAddressDebugPort(IntPtr hModule, string procName);

        /// <summary>
        /// The StringBuilder needs capacity of at least n characters, since the class name is
        /// written into it and n caps that length.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int GetClassName(IntPtr wnd, StringBuilder s, int n);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern EnumWindowsDelegate GetProcAddressEnumWindows(IntPtr hModule, string procName);

        /// <summary>
        /// Static fields shared by every user of this class for the process lifetime; nothing here
        /// sets them beyond their defaults of zero and false.
        /// </summary>
        internal static uint firstHandle;

        internal static uint secondHandle;

        internal static int lastErrorCode;

        private static bool _hasBeenChecked;
    }
}
