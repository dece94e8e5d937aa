/*
 * Trust-data block with default sequential layout, so its fields marshal in declared order. The
 * constructor copies a WinTrustFileInfo into newly allocated unmanaged memory at DataPointer. It
 * fills the flags, provider, action, state, scope and provider-info fields from values read
 * through EmbeddedPayload.GetValue. Dispose frees the GUID held by that copy when one condition
 * holds, and the copy's memory in every case.
 */
using System;
using System.Runtime.InteropServices;

namespace Licensing
{
    internal struct WinTrustState : IDisposable
    {
        public uint StateSize;
        public IntPtr Handle;
        public IntPtr ExtraHandle;
        public ProviderKind Provider;
        public ActionKind Action;
        public TrustFlagValues Flags;
        public IntPtr DataPointer;
        public StateKind State;
        public IntPtr Reserved;
        private IntPtr _urlReference;
        public ScopeKind Scope;
        public ProviderType ProviderInfo;

        public WinTrustState(WinTrustFileInfo fileInfo)
        {
            // StateSize holds the marshalled size of this struct itself, the same rule that
            // CbStruct follows in WinTrustFileInfo.
            StateSize = (uint) Marshal.SizeOf(typeof (WinTrustState));
            DataPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (WinTrustFileInfo)));
            Marshal.StructureToPtr(fileInfo, DataPointer, EmbeddedPayload.GetValue(32) != 0);
            Flags = (TrustFlagValues) EmbeddedPayload.GetValue(36);
            Handle = IntPtr.Zero;
            ExtraHandle = IntPtr.Zero;
            Provider = (ProviderKind) EmbeddedPayload.GetValue(40);
            Action = (ActionKind) EmbeddedPayload.GetValue(44);
            State = (StateKind) EmbeddedPayload.GetValue(48);
            Reserved = IntPtr.Zero;
            _urlReference = IntPtr.Zero;
            Scope = (ScopeKind) EmbeddedPayload.GetValue(52);
            ProviderInfo = (ProviderType) EmbeddedPayload.GetValue(56);
        }

        public void Dispose()
        {
            WinTrustFileInfo fileInfo = default(WinTrustFileInfo);
            // The embedded copy is read back and cleaned up only when Flags equals
            // EmbeddedPayload.GetValue(28); otherwise only the outer memory block is freed.
            if ((int) Flags == EmbeddedPayload.GetValue(28))
            {
                fileInfo = default(WinTrustFileInfo);
                // PtrToStructure makes a managed copy that holds the same KnownSubject pointer as
                // the caller's WinTrustFileInfo, so disposing it frees memory that the caller's
                // value still points to.
                fileInfo = Marshal.PtrToStructure<WinTrustFileInfo>(DataPointer);
                fileInfo.Dispose();
                Marshal.DestroyStructure(DataPointer, typeof (WinTrustFileInfo));
            }

            // Runs in every case, after the inner structure has been cleaned up if that branch
            // ran.
            Marshal.FreeHGlobal(DataPointer);
        }
    }
}
