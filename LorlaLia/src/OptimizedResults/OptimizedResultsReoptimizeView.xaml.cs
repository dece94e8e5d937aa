/*
 * Code-behind for the reoptimize control; its constructor only calls InitializeComponent to load
 * its XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsReoptimizeView.xaml
    /// </summary>
    public partial class OptimizedResultsReoptimizeView : UserControl
    {
        public OptimizedResultsReoptimizeView()
        {
            InitializeComponent();
        }
    }
}
