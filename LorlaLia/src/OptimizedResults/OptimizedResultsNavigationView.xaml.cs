/*
 * Code-behind for the navigation control; its constructor only loads the compiled markup defined
 * in XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsNavigationView.xaml
    /// </summary>
    public partial class OptimizedResultsNavigationView : UserControl
    {
        public OptimizedResultsNavigationView()
        {
            InitializeComponent();
        }
    }
}
