/*
 * Code-behind for a user control whose constructor only loads its compiled markup, so all layout
 * lives in XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for OptimizedResultsAddInputItemView.xaml
    /// </summary>
    public partial class OptimizedResultsAddInputItemView : UserControl
    {
        public OptimizedResultsAddInputItemView()
        {
            InitializeComponent();
        }
    }
}
