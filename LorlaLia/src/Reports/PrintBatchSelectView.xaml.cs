/*
 * Code-behind for the batch selection window: InitializeComponent loads its XAML, and the dialogs
 * set its DataContext before showing it.
 */
using System.Windows.Controls;
using System.Windows;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Reports
{
    /// <summary>
    /// Interaction logic for PrintBatchSelectView.xaml
    /// </summary>
    public partial class PrintBatchSelectView : InfraStructure.Xaml.WindowBase
    {
        public PrintBatchSelectView()
        {
            InitializeComponent();
        }
    }
}
