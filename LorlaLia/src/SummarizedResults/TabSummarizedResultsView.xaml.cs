using System.Windows.Controls;

namespace LorlaLia.SummarizedResults
{
    public partial class TabSummarizedResultsView : UserControl
    {
        public TabSummarizedResultsView()
        {
            InitializeComponent();
        }
    }
}
