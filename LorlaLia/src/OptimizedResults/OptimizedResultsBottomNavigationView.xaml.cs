/*
 * Code-behind for the bottom navigation control; the constructor only loads the compiled markup,
 * leaving layout and behaviour to XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsBottomNavigationView.xaml
    /// </summary>
    public partial class OptimizedResultsBottomNavigationView : UserControl
    {
        public OptimizedResultsBottomNavigationView()
        {
            InitializeComponent();
        }
    }
}
