using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace LorlaLia.InfraStructure.Xaml
{
    /// <summary>
    /// A <see cref="WindowBase"/> whose title bar shows no system menu and so no close button.
    /// </summary>
    public class WindowWithoutCloseButtonBase : WindowBase
    {
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            var handle = new WindowInteropHelper(this).Handle;
            SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) & ~WS_SYSMENU);
        }
    }
}
