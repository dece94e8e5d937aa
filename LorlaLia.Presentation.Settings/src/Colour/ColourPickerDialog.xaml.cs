/*
 * Wraps the MaxColourPicker in a window with OK and Cancel buttons, and Colour reads and writes
 * the picker's colour directly.
 */
namespace LorlaLia.Presentation.Settings.Colour {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    
    
    /// <summary>
    /// ColourPickerDialog
    /// </summary>
    public partial class ColourPickerDialog : System.Windows.Window {
        
        #region Fields
        
        #endregion
        
        /// <summary>
        /// Ctor
        /// </summary>
        public ColourPickerDialog() {
            this.InitializeComponent();
        }
        
        
        private void btnOk_Click(object sender, RoutedEventArgs e) {
            // DialogResult becomes the value that ShowDialog returns, so OK gives true and Cancel
            // gives false.
            DialogResult = true;
            this.Close();
        }
        
        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            DialogResult = false;
            this.Close();
        }
        
        /// <summary>
        /// The current colour.
        /// </summary>
        public Color Colour { 
            get {
                // The value lives only in the picker, so setting it before showing the dialog
                // presets the picker.
                return _colourPicker.Colour;
            }
            set {
                _colourPicker.Colour = value;
            }
        }
    }
}
