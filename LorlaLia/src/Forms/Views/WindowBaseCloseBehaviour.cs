/*
 * Declares an attached boolean Close, default false, whose changes go to OnCloseChanged. It also
 * supplies a helper that resolves the WindowBase that owns a given element.
 */
using System.Windows;

namespace LorlaLia.Forms.Views
{
    public static partial class WindowBaseCloseBehaviour
    {
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached("Close",
                                                typeof(bool),
                                                typeof(WindowBaseCloseBehaviour),
                                                new UIPropertyMetadata(false, OnCloseChanged));

        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        public static bool GetClose(DependencyObject target)
        {
            return (bool)target.GetValue(CloseProperty);
        }

        /// <summary>
        /// Returns the source itself when it is a WindowBase, otherwise the window that hosts it.
        /// The result is null when the element sits in no window, and the cast throws if the
        /// hosting window is not a WindowBase.
        /// </summary>
        private static WindowBase GetWindowFromDependencyObject(DependencyObject source)
        {
            WindowBase window = null;

            if (source as WindowBase != null)
            {
                window = (WindowBase) source;
            }

            if (window == null)
            {
                window = (WindowBase)Window.GetWindow(source);
            }

            return window;
        }
    }
}
