/*
 * Lookless control that carries a single Content value of any type in a dependency property, with
 * its look supplied by a default style keyed to PreviewBox.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Controls.Display
{
    public class PreviewBox : Control
    {
        public static readonly DependencyProperty ContentProperty;
        static PreviewBox()
        {
            // Registered with a null default, so an unset box holds no content, and templates can
            // bind to Content.
            ContentProperty =
                DependencyProperty.Register("Content",
                                            typeof (object),
                                            typeof (PreviewBox),
                                            new UIPropertyMetadata(null));
            // Overriding the default style key makes WPF look up a theme style for PreviewBox
            // rather than for Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (PreviewBox),
                                                     new FrameworkPropertyMetadata(typeof (PreviewBox)));
        }

        public PreviewBox(){}
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
    }
}
