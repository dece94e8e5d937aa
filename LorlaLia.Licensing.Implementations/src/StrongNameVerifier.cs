/*
 * Declares native entry points for checking an assembly's strong-name signature. They are
 * StrongNameSignatureVerificationEx from mscoree.dll and, in the nested ClrHosting class,
 * CLRCreateInstance together with class and interface GUIDs and COM interface layouts for reaching
 * runtime objects. Each COM interface is declared InterfaceIsIUnknown, so its calls are bound by
 * vtable position and the order of its methods decides which native slot each one reaches.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{
    internal sealed class StrongNameVerifier
    {
        /// <summary>
        /// Returns true when the signature verifies; forceVerification true asks for a check even
        /// where machine settings would skip it, and pfWasVerified reports whether a check really
        /// ran.
        /// </summary>
        [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
        internal static extern bool StrongNameSignatureVerificationEx(
            string wszFilePath,
            [MarshalAs(UnmanagedType.U1)] bool forceVerification,
            [MarshalAs(UnmanagedType.U1)] ref bool pfWasVerified);

        private sealed class ClrHosting
        {
            /// <summary>
            /// Kept as static readonly fields because Guid cannot be a const; the Clsid fields name
            /// classes and the Iid fields name interfaces.
            /// </summary>
            private static readonly Guid ClsidClrMetaHost = new Guid("9280188d-0e8e-4867-b30c-7fa83884e8de");
            private static readonly Guid ClsidClrRuntimeHost = new Guid("90F1A06E-7712-4762-86B5-7A5EBA6BDB02");

            private static readonly Guid IidIClrMetaHost = new Guid("D332DB9E-B9B3-4125-8207-A14884F53216");
            private static readonly Guid IidIClrRuntimeInfo = new Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891");
            private static readonly Guid IidIClrStrongName2 = new Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D");

            /// <summary>
            /// Returns an HRESULT, where 0 means success, and writes the created object as a raw
            /// pointer into ppInterface, which the caller must turn into a COM interface itself.
            /// </summary>
            [DllImport("mscoree.dll")]
            private static extern int CLRCreateInstance(
                ref Guid clsid,
                ref Guid iid,
                ref IntPtr ppInterface);

            /// <summary>
            /// Empty nested class with no members.
            /// </summary>
            internal sealed class ClrHostMarker
            {
            }

            /// <summary>
            /// With the IUnknown layout, slot one of this list follows QueryInterface, AddRef and
            /// Release, and removing or reordering any method shifts every later slot.
            /// </summary>
            [ComImport,
             Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891"),
             InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            internal interface IClrMetaHost
            {
                /// <summary>
                /// PreserveSig keeps the native HRESULT as the int return value instead of turning
                /// failures into exceptions; the same holds for every method below.
                /// </summary>
                [PreserveSig]
                int GetRuntimeVersions();

                [PreserveSig]
                int GetVersionFromPath();

                [PreserveSig]
                int EnumerateRuntimes();

                [PreserveSig]
                int GetRuntimeByVersion();

                [PreserveSig]
                int GetPreviousRuntime();

                [PreserveSig]
                int QueryRuntimeState();

                /// <summary>
                /// Seventh slot and the only method in this interface that takes arguments: a class
                /// id and an interface id in, a raw object pointer out through ppUnk.
                /// </summary>
                [PreserveSig]
                int GetRuntimeFactory(
                    ref Guid rclsid,
                    ref Guid riid,
                    ref IntPtr ppUnk);

                [PreserveSig]
                int QueryLegacyBinding();

                [PreserveSig]
                int CheckRuntimeLoaded();

                [PreserveSig]
                int LoadRuntimeLibrary();

                [PreserveSig]
                int BindLegacyRuntime();

                [PreserveSig]
                int IsRuntimeStarted();
            }

            /// <summary>
            /// Bound by position like the interface above, so ResolveRuntime maps to the first slot
            /// after the IUnknown methods.
            /// </summary>
            [ComImport,
             Guid("D332DB9E-B9B3-4125-8207-A14884F53216"),
             InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            internal interface IClrRuntimeInfo
            {
                /// <summary>
                /// Takes a version string and an interface id and returns a raw pointer through the
                /// out parameter, with the HRESULT as the int result.
                /// </summary>
                [PreserveSig]
                int ResolveRuntime(
                    string version,
                    ref Guid riid,
                    out IntPtr runtime);

                /// <summary>
                /// The caller supplies a StringBuilder and its capacity in bufferLength; the native
                /// side can write a length back through the ref argument.
                /// </summary>
                [PreserveSig]
                int GetVersionString(
                    string filePath,
                    StringBuilder buffer,
                    ref uint bufferLength);

                [PreserveSig]
                int GetRuntimeDirectory();

                [PreserveSig]
                int IsLoadable();

                [PreserveSig]
                int IsStarted();

                [PreserveSig]
                int ListRuntimes();

                [PreserveSig]
                int GetLoadedStatus();
            }

            /// <summary>
            /// Bound by position as well; TryGetFlag is the twenty-first declared method and the
            /// only one here with parameters.
            /// </summary>
            [ComImport,
             Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D"),
             InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            internal interface IClrRuntimeHost
            {
                [PreserveSig]
                int GetCurrentVersion();

                [PreserveSig]
                int GetRuntimeHandle();

                [PreserveSig]
                int StartRuntime();

                [PreserveSig]
                int StopRuntime();

                [PreserveSig]
                int GetHostControl();

                [PreserveSig]
                int GetHostManager();

                [PreserveSig]
                int GetRuntimeInterface();

                [PreserveSig]
                int UnloadRuntime();

                [PreserveSig]
                int GetRuntimeHostId();

                [PreserveSig]
                int IsPolicySet();

                [PreserveSig]
                int SetPolicy();

                [PreserveSig]
                int GetPolicy();

                [PreserveSig]
                int GetNamedRuntime();

                [PreserveSig]
                int ExecuteAssembly();

                [PreserveSig]
                int ExecuteInDomain();

                [PreserveSig]
                int CreateDomain();

                [PreserveSig]
                int UnloadDomain();

                [PreserveSig]
                int GetDomainHandle();

                [PreserveSig]
                int RegisterCallback();

                [PreserveSig]
                int GetDomainCount();

                /// <summary>
                /// The flag result comes back through the ref byte, while the int return carries
                /// the status code.
                /// </summary>
                [PreserveSig]
                int TryGetFlag(
                    string name,
                    byte flag,
                    ref byte result);

                [PreserveSig]
                int ResetFlags();

                [PreserveSig]
                int GetStatus();

                [PreserveSig]
                int GetLastError();

                [PreserveSig]
                int Shutdown();
            }
        }
    }
}
