/*
 * Code-behind for the edging legend control, whose constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;


namespace LorlaLia.OptimizedResults
{
    public partial class OptimizedResultsEdgingLegend : UserControl
    {
        public OptimizedResultsEdgingLegend()
        {
            this.InitializeComponent();
        }
    }
}
