/*
 * Supplies an attached boolean that makes a TextBox select all its text when it gains keyboard
 * focus or mouse capture. Setting the property on a TextBox hooks both events. Each handler finds
 * a public SelectAll method on the sender by reflection and invokes it with no arguments, so focus
 * by Tab and focus by click both end with the whole content selected.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorlaLia.AttachedProperties
{
    public class InputElementBehaviorExtensions
    {
        /// <summary>
        /// Defaults to false, and the change callback wires up the events when the value changes.
        /// </summary>
        public static readonly DependencyProperty HighlightTextOnFocusProperty = DependencyProperty.RegisterAttached(
            "HighlightTextOnFocus", typeof(bool), typeof(InputElementBehaviorExtensions), new PropertyMetadata(default(bool), HighlightTextOnFocusChanged));

        public static bool GetHighlightTextOnFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(HighlightTextOnFocusProperty);
        }

        public static void SetHighlightTextOnFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(HighlightTextOnFocusProperty, value);
        }

        /// <summary>
        /// Targets that are not a TextBox are ignored. Each handler is unsubscribed before it is
        /// subscribed, so it stays attached once while the value is true and not at all otherwise.
        /// </summary>
        static void HighlightTextOnFocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as TextBox;
            if (textBox == null) return;
            textBox.GotKeyboardFocus -= TextBox_GotKeyboardFocus;
            textBox.GotMouseCapture -= TextBox_GotMouseCapture;
            if (!(bool)e.NewValue) return;
            textBox.GotKeyboardFocus += TextBox_GotKeyboardFocus;
            textBox.GotMouseCapture += TextBox_GotMouseCapture;
        }

        private static void TextBox_GotMouseCapture(object sender, MouseEventArgs e)
        {
            var inputElement = sender as IInputElement;
            if (inputElement == null)
                return;
            // If the sender has no public method named SelectAll, nothing happens.
            var selectAll = inputElement.GetType().GetMethod("SelectAll");
            if (selectAll != null)
            {
                var nothing = selectAll.Invoke(inputElement, null);
            }
        }

        static void TextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var inputElement = sender as IInputElement;
            if (inputElement == null) 
                return;
            var selectAll = inputElement.GetType().GetMethod("SelectAll");
            if (selectAll != null)
            {
                var nothing = selectAll.Invoke(inputElement, null);
            }
        }
    }
}
