/*
 * Code-behind for the results view; its constructor only loads the markup, including the two
 * visual states.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    ///     Interaction logic for OptimizedResultsView.xaml
    /// </summary>
    public partial class OptimizedResultsView : UserControl
    {
        public OptimizedResultsView()
        {
            InitializeComponent();
        }
    }
}
