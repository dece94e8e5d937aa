/*
 * Creates and shows a borderless, zero-sized window near the centre of the primary screen and
 * returns it to the caller for use with modal dialogs; nothing here closes it.
 */
namespace LorlaLia.Dialog
{
    using System.Windows;

    public static class DialogHelper
    {
        /// <summary>
        /// This is a dirty hack to fix the problem with the broken location setter of <see cref="Window"/>s opened using
        /// SHOWDIALOG which are explicitly set to centered using <see cref="WindowStartupLocation"/>`
        /// </summary>
        public static Window ShowDialogPositioningWindow()
        {
            var screenHeight = SystemParameters.FullPrimaryScreenHeight;
            var screenWidth = SystemParameters.FullPrimaryScreenWidth;

            // The fixed offsets are subtracted from the screen centre: on a 1920 by 1040 area,
            // Left is 960 - 345 = 615 and Top is 520 - 227 = 293.
            var positioningWindow = new Window
                {
                    Left = (screenWidth / 2) - 345, 
                    Top = (screenHeight / 2) - 227,
                    Width = 0, 
                    Height = 0,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize
            };
            positioningWindow.Show();

            return positioningWindow;
        }
    }
}
