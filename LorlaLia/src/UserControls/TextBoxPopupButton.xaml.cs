/*
 * Code-behind for a text box with a popup button; its markup holds everything, and the constructor
 * only calls InitializeComponent to load it.
 */
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    /// Interaction logic for TextBoxPopupButton.xaml
    /// </summary>
    public partial class TextBoxPopupButton : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxPopupButton"/> class.
        /// </summary>
        public TextBoxPopupButton()
        {
            InitializeComponent();
        }
    }
}
