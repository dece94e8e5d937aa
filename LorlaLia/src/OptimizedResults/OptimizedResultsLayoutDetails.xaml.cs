/*
 * Code-behind for the layout details control; it only loads XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    public partial class OptimizedResultsLayoutDetails : UserControl
    {
        public OptimizedResultsLayoutDetails()
        {
            InitializeComponent();
        }
    }
}
