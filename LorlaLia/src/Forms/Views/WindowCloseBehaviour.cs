/*
 * Attached boolean property that closes a window when set to true. Its change callback finds the
 * window, either the target itself or the window that contains it, and calls Close.
 */
using System.Windows;

namespace LorlaLia.Forms.Views
{
    public static class WindowCloseBehaviour
    {
        /// <summary>
        /// The callback runs only on a value change, so setting true while it is already true does
        /// nothing, and false never closes anything.
        /// </summary>
        public static readonly DependencyProperty CloseProperty = DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(WindowCloseBehaviour), new UIPropertyMetadata(false, (obj, args) =>
                        {
                            if (args.NewValue is bool && (bool)args.NewValue == true)
                            {
                                var window = GetWindowFromDependencyObject(obj);

                                if (window != null)
                                    window.Close();
                            }

                        }));

        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        public static bool GetClose(DependencyObject target)
        {
            return (bool)target.GetValue(CloseProperty);
        }

        private static Window GetWindowFromDependencyObject(DependencyObject obj)
        {
            Window window = null;

            if (obj is Window)
                window = (Window)obj;

            // Window.GetWindow covers elements placed inside a window; if no window is found,
            // nothing is closed.
            if (window == null)
                window = Window.GetWindow(obj);

            return window;
        }
    }
}
