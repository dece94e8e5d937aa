/*
 * Code-behind for the sidebar control; the constructor only loads the compiled markup, so layout
 * and content live in XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsRenderSideBarView.xaml
    /// </summary>
    public partial class OptimizedResultsRenderSideBarView   : UserControl
    {
        public OptimizedResultsRenderSideBarView()
        {
            InitializeComponent();
        }
    }
}
