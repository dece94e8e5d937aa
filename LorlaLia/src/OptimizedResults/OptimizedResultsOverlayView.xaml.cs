/*
 * Code-behind for the overlay control; its constructor only loads the compiled markup, leaving
 * everything to XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsOverlayView.xaml
    /// </summary>
    public partial class OptimizedResultsOverlayView  : UserControl
    {
        public OptimizedResultsOverlayView()
        {
            InitializeComponent();
        }
    }
}
