/*
 * Exposes the C runtime's _controlfp, which sets the masked bits of the floating-point control
 * word and returns the resulting word.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LorlaLia.Optimize
{
    internal static class FloatingPointControl
    {
        [DllImport("msvcr100.dll", EntryPoint = "_controlfp", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ControlFp(Int32 newControl, Int32 mask);
    }
}
