/*
 * Defines a templated WPF control that shows only a header string, exposed as a bindable Text
 * dependency property. Its look is supplied by a style keyed to this type.
 */
namespace LorlaLia.Controls.Display {
	using System.Windows;
	using System.Windows.Controls;
	
	
	    /// <summary>
	    /// Provides control to provide header style without content
	    /// </summary>
    public class HeaderTextblock: Control
    {
        public static readonly DependencyProperty TextProperty;

        /// <summary>
        /// Static constructor for class providing header control
        /// </summary>
        static HeaderTextblock()
        {
            // Text defaults to an empty string, so an unbound header renders empty rather than
            // null.
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(HeaderTextblock), new UIPropertyMetadata(""));
            // Without this override the control would keep Control's default style key and would
            // not pick up the template styled for this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HeaderTextblock), new FrameworkPropertyMetadata(typeof(HeaderTextblock)));
        }

        /// <summary>
        /// Initializes a new instance of the HeaderTextblock class
        /// </summary>
        public HeaderTextblock()
        {
            // empty here as all registration was performed in static constructor
        }

        /// <summary>
        /// Gets or sets the text being applied to the control
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
	
}
