/*
 * Defines a templated WPF control that holds a string header and a content object as dependency
 * properties, so both can be bound and styled. Its visual layout comes entirely from the style
 * keyed to this type.
 */
namespace LorlaLia.Controls.Display {
    using System.Windows;
    using System.Windows.Controls;


    /// <summary>
    /// Provides header/content control that provides a header area for the control and a content area for the controls content
    /// </summary>
    public class HeaderBoxSideTitle : Control {

        public static readonly DependencyProperty ContentProperty;
        public static readonly DependencyProperty HeaderProperty;

        /// <summary>
        /// Static constructor for class providing header/content control 
        /// </summary>
        static HeaderBoxSideTitle() {
            // Content defaults to null and Header to an empty string, so an unset header shows
            // nothing rather than null.
            ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(HeaderBoxSideTitle), new UIPropertyMetadata(null));
            HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(HeaderBoxSideTitle), new UIPropertyMetadata(""));
            // Points the default style key at this type, so WPF looks for a style keyed by
            // HeaderBoxSideTitle instead of Control's, and that style supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HeaderBoxSideTitle), new FrameworkPropertyMetadata(typeof(HeaderBoxSideTitle)));
        }

        /// <summary>
        /// Initializes a new instance of the HeaderBoxSideTitle class
        /// </summary>
        public HeaderBoxSideTitle() {
            // empty here as all registration was performed in static constructor
        }


        /// <summary>
        /// Gets or sets the content
        /// </summary>
        public object Content {

            get { return GetValue(ContentProperty); }


            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the header being applied to the control
        /// </summary>
        public string Header {

            get { return (string)GetValue(HeaderProperty); }


            set { SetValue(HeaderProperty, value); }
        }
    }
}
