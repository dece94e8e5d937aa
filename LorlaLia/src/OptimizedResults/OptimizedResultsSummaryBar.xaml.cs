/*
 * Code-behind for the summary bar control; its constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace LorlaLia.OptimizedResults
{
    public partial class OptimizedResultsSummaryBar : UserControl
    {
        public OptimizedResultsSummaryBar()
        {
            InitializeComponent();
        }
    }
}
