/*
 * Code-behind for the measurement dialog; it only loads the XAML, and all behaviour comes from the
 * view model set as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.TextFormatting;
using LorlaLia.Themes;

namespace LorlaLia.Presentation.Settings {
    /// <summary>
    /// Interaction logic for MeasurementSelectorView.xaml
    /// </summary>
    public partial class MeasurementSelectorView {

        public MeasurementSelectorView() {
            InitializeComponent();
        }
    }
}
