/*
 * Code-behind for SummarizedResultsView, whose markup holds a border and two chart legends; the
 * constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for SummarizedResultsView.xaml
    /// </summary>
    public partial class SummarizedResultsView : UserControl
    {
        public SummarizedResultsView()
        {
            InitializeComponent();
        }
    }
}
