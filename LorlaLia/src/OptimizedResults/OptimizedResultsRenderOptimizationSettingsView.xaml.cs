/*
 * Code-behind for the optimization settings control; its constructor only calls
 * InitializeComponent, so everything it shows is defined in XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsRenderOptimizationSettingsView.xaml
    /// </summary>
    public partial class OptimizedResultsRenderOptimizationSettingsView : UserControl
    {
        public OptimizedResultsRenderOptimizationSettingsView()
        {
            InitializeComponent();
        }
    }
}
